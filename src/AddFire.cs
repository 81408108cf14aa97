using UnityEngine;
public class AddFire : MonoBehaviour {
    BoxCollider llider;
    bool kek;
	void Start () {
        // The first child must exist, because Update turns it on.
        llider = GetComponent<BoxCollider>();
    }
	void Update () {
		// Runs once, on the first frame the collider is enabled; disabling it later leaves the
		// child on.
		if(!kek && llider.enabled == true)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            kek = true;
        }
	}
}
