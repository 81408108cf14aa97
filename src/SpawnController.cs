/*
 * Keeps the number of Beast-tagged objects up to MaxBeast by dropping random prefabs onto Floor
 * ground away from the player. The C key spawns one extra.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour {

    public GameObject[] beastPrefab;
    public int MaxBeast;
    public int beastCount;

    public Transform playerPos;

    private float playerDistance;
    private Transform spawnerPos;
    private Vector3 randomPos;
    private float randomValueX;
    private float randomValueZ;
    // Use this for initialization

    void Start ()
    {
        spawnerPos = GetComponent<Transform>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            Spawn();
        }
    }

    void FixedUpdate()
    {

        playerDistance = Vector3.Distance(playerPos.position, transform.position);
        beastCount = GameObject.FindGameObjectsWithTag("Beast").Length;

        if(beastCount < MaxBeast)
        {
            // The shortfall is computed once per step, and any spawns that fail are retried on the
            // next step.
            for (int i = 0; i < MaxBeast - beastCount; i++)
            {
                Spawn();
            }
        }

    }

    void Spawn ()
    {

        randomValueX = Random.Range(-150f, 150f);
        randomValueZ = Random.Range(-150f, 150f);

        // Moves this spawner itself to a random point within 150 units on x and z at height 20,
        // then aims it in a random direction.
        spawnerPos.localPosition = new Vector3(randomValueX, 20, randomValueZ);
        spawnerPos.localRotation = Random.rotation;
        int rndIndex = Random.Range(0, beastPrefab.Length);

        RaycastHit floor;

        // Spawns only when the ray from that random pose hits Floor more than 25 units from the
        // player; otherwise nothing happens.
        if (Physics.Raycast(transform.position, transform.forward, out floor) && floor.collider.gameObject.tag == "Floor" && (Vector3.Distance(playerPos.position, floor.point) > 25))
        {
            Instantiate(beastPrefab[rndIndex], floor.point, Quaternion.identity);
        }
    }

}
