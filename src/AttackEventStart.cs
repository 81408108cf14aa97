/*
 * Calls the player's ShowAttack each time the animator enters this state.
 */
using UnityEngine;

public class AttackEventStart : StateMachineBehaviour {
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        PlayerController.Inst.ShowAttack();
    }
}
