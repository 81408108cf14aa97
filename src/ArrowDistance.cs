/*
 * Controls a fired arrow. It is destroyed once it is more than 150 units from the Player-tagged
 * object. When it hits a Beast it subtracts Damage from that beast's currHp and is destroyed at
 * once. When it hits anything else except the player, it stays where it landed and is destroyed 15
 * seconds later.
 */
using System.Collections;
using UnityEngine;

public class ArrowDistance : MonoBehaviour {

    Transform playerPos;
    Rigidbody arrRb;
    float Distance;
    public float Damage;
    void Start () {
        arrRb = GetComponent<Rigidbody>();
        playerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }
	
	void Update () {
        Distance = Vector3.Distance(gameObject.transform.position, playerPos.position);
        if(Distance >150)
        {
            Destroy(gameObject);
        }
	}
    void OnCollisionEnter (Collision other)
    {
       if (other.gameObject.CompareTag("Beast"))
       {
            other.gameObject.GetComponent<BeastController>().currHp -= Damage;
            print(other.gameObject.name);
            Destroy(gameObject);
        }
       else if(!other.gameObject.CompareTag("Player"))
        {
            print(other.gameObject.name);
            // Making the body kinematic stops its physics, so the arrow stays stuck where it hit.
            arrRb.isKinematic = true;
            StartCoroutine(DestroyArr());
        }
    }
  IEnumerator DestroyArr()
    {
        yield return new WaitForSeconds(15);
        Destroy(gameObject);
    }
}
