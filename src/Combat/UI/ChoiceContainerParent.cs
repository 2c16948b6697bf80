/*
 * Turns its own game object on or off on request.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public class ChoiceContainerParent : MonoBehaviour
    {
        public void Activate(bool active)
        {
            gameObject.SetActive(active);
        }
    }
}
