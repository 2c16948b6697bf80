/*
 * UI icon for one combat effect; SetIcon copies the effect data's sprite into the serialized
 * image.
 */
using Vellezo.Rlcs.Combat.Fighters.Effects;
using UnityEngine;
using UnityEngine.UI;


namespace Vellezo.Rlcs.Combat.UI.Effects
{
    public class EffectIcon : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Effect icon image")]
        private Image image;

        public void SetIcon(EffectData data)
        {
            image.sprite = data.Icon;
        }


        private void OnValidate()
        {
        }
    }
}
