/*
 * Relays Attack to the assigned player's ShowAttack method.
 */
using UnityEngine;

public class test : MonoBehaviour {

    public PlayerController player;
    public void Attack()
    {
        player.ShowAttack();
    }

}
