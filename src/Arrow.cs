/*
 * Calls the player's BowAttack each time the animator enters this state.
 */
using UnityEngine;

public class Arrow : StateMachineBehaviour {
    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        PlayerController.Inst.BowAttack();
    }
}
