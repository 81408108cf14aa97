/*
 * Destroys its game object one second after it starts, using a coroutine.
 */
using System.Collections;
using UnityEngine;

public class Destroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(Destr());
    }
    IEnumerator Destr ()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
