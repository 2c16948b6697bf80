/*
 * Opens the character screen. The click listener is added in Awake, and each click instantiates
 * the screen prefab with no parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class ButtonToCharacterScreen : MonoBehaviour
    {
        [SerializeField]
        PlayerCharacterScreen charScreenPrefab;
        [SerializeField]
        Button btnToEquipment;


        private void Awake()
        {
            btnToEquipment.onClick.AddListener(OpenCharacterScreen);
        }

        private void OpenCharacterScreen()
        {
            Instantiate(charScreenPrefab);
        }

        private void OnValidate()
        {

        }
    }
}
