/*
 * Animator state behaviour that destroys its Container object when the animator leaves the state
 * it is attached to.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    class PopupDestroyer : StateMachineBehaviour
    {
        public GameObject Container { get; set; }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Destroy(Container);
        }


    }
}
