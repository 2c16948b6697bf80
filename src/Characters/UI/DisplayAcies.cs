/*
 * Shows the acies string it is given, replacing the whole text on each Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class DisplayAcies : MonoBehaviour
    {
        [SerializeField]
        Text txtAcies;

        public void Refresh(string currentAcies)
        {
            txtAcies.text = currentAcies;
        }

        private void OnValidate()
        {

        }
    }
}
