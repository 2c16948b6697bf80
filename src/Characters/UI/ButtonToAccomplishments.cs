/*
 * Opens the accomplishments screen. Clicking the serialized button spawns a new instance of the
 * screen prefab with no parent, so each click adds another copy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class ButtonToAccomplishments : MonoBehaviour
    {
        [SerializeField]
        AccomplishmentsScreen accomplishmentsScreenPrefab;
        [SerializeField]
        Button btnToAccomplishments;


        private void Awake()
        {
            btnToAccomplishments.onClick.AddListener(OpenAccomplishments);
        }

        private void OpenAccomplishments()
        {
            Instantiate(accomplishmentsScreenPrefab);
        }

        private void OnValidate()
        {

        }
    }
}
