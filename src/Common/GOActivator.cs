/*
 * Shows or hides its own GameObject through one public bool method.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    public class GOActivator : MonoBehaviour
    {
        public void Activate(bool activate)
        {
            gameObject.SetActive(activate);
        }
    }
}
