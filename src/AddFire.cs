/*
 * Activates the first child once, on the first frame the box collider is enabled; fireLit prevents
 * repeats.
 */
using UnityEngine;
public class AddFire : MonoBehaviour {
    BoxCollider boxCollider;
    bool fireLit;
	void Start () {
        boxCollider = GetComponent<BoxCollider>();
    }
	void Update () {
		if(!fireLit && boxCollider.enabled == true)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            fireLit = true;
        }
	}
}
