/*
 * Declares an animator state behaviour that overrides no callbacks, so it does nothing.
 */
using UnityEngine;

public class DestroyObject : StateMachineBehaviour { }
