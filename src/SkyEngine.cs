using UnityEngine;

public class SkyEngine : MonoBehaviour {

    public float Speed;

	// Use this for initialization
	void Start () {
        Speed = Random.Range(2f, 5f);
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.forward * Time.deltaTime * Speed );
        // Wraps from z 800 back to -400 with a fresh speed, so the sky scrolls endlessly at
        // varying pace.
        if (transform.localPosition.z >= 800)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -400);
            Speed = Random.Range(2f, 5f);
        }

	}
}
