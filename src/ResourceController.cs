/*
 * Starts each resource node at 100 health with a random count of 3 to 6.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceController : MonoBehaviour {

    public float resHealth;
    public int resCount;
    public List<Item> items = new List<Item>();

	// Use this for initialization
	void Start () {
        resHealth = 100;
        resCount = Random.Range(3, 7);
    }
}
