/*
 * Calls PlayerController.Inst.CorouBowAttack each time the animator enters this state.
 */
using UnityEngine;

public class ArrowEnd : StateMachineBehaviour {

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        PlayerController.Inst.CorouBowAttack();
    }
}
