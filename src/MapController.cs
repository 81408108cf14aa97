/*
 * Each frame, moves a helper to the player, turns its local position into 0-1 fractions, and
 * places and rotates a map marker from them using fixed map bounds.
 */
using UnityEngine;

public class MapController : MonoBehaviour {
	Transform playerPos;

	public Transform zeroFunc;
	public Transform zeroFuncLvl2;
	public Transform playerMarker;

	private Mathf X;
	private Mathf Y;

	private Vector3 playerPosVec;
	[Range(0f , 1f)]
	public float posX;
	[Range(0f , 1f)]
	public float posY;
	private float xMax = 1140;
	private float yMax = 1140;
	private float xMax2 = 1166;
	private float yMax2 = 1190;

	private float yMapMax = 180.5f;
	private float yMapMin = -150;
	private float xMapMax = 199.5f;
	private float xMapMin = -166.5f;

	// Use this for initialization
	void Start () {
		playerPos = GameObject.FindGameObjectWithTag ("Player").GetComponent<Transform>();

	}
	
	// Update is called once per frame
	void Update () {




		zeroFunc.position = playerPos.position;

		// Local z 570 over yMax 1140 gives posX 0.5; x is flipped, so local x 285 gives posY 0.75.
		posX = (( (zeroFunc.localPosition.z / yMax)*100 )/100);
		posY =  1 - ((( (zeroFunc.localPosition.x / xMax)*100 )/100));
		playerMarker.localPosition = new Vector3(
			Mathf.Lerp(xMapMin , xMapMax , posX), 
			Mathf.Lerp(yMapMin , yMapMax , posY) , 0);

		// The negated player yaw spins the marker about the map's z axis.
		playerMarker.rotation = Quaternion.Euler(0 , 0  , -playerPos.rotation.eulerAngles.y);

	}
}
