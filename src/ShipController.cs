/*
 * Drives a ship from the cross-platform input axes: vertical moves it forward at speed and
 * horizontal turns it. Any Floor-tagged collider within 5 units ahead stops it and pushes it back.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ShipController : MonoBehaviour {

    public float speed;
    private float x;
    private float y;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        x = CrossPlatformInputManager.GetAxis("Horizontal");
        y = CrossPlatformInputManager.GetAxis("Vertical");

        // Negative input is dropped, so the ship never reverses.
        if (y < 0)
        {
            y = 0;
        }

        RaycastHit floor;

        if (Physics.Raycast(transform.position, transform.forward, out floor, 5) && floor.collider.gameObject.tag == "Floor")
        {
            gameObject.transform.position = gameObject.transform.position - gameObject.transform.forward * Time.deltaTime;
            y = 0;
        }

        Debug.DrawRay(transform.position, transform.forward, Color.red, 10, true);

        gameObject.transform.Translate(new Vector3(0, 0, y) * Time.deltaTime * speed);
        gameObject.transform.Rotate(0, x * 50 * Time.deltaTime, 0 );

        // Beyond the z limits the ship is nudged back one unit per frame rather than clamped.
        if (gameObject.transform.position.z > 800f)
        {
            gameObject.transform.position += Vector3.back;
        }

        if (gameObject.transform.position.z < -400f)
        {
            gameObject.transform.position += Vector3.forward;
        }

    }
}
