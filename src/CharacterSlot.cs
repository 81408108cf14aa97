using UnityEngine;

/// <summary>
/// Empty component; UIController declares one but nothing uses it yet.
/// </summary>
public class CharacterSlot : MonoBehaviour { }
