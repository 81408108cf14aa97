/*
 * Tags a scene object with an integer ID as its only state.
 */
using UnityEngine;

public class SavedObject : MonoBehaviour {

    public int objectID;
}
