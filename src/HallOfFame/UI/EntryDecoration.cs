/*
 * Shows one decoration of an entry: SetDecoration puts the sprite on the image and the quantity,
 * formatted by the emphasizer, into the text.
 */
using Vellezo.Rlcs.Common.Textual;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame.UI
{
    public class EntryDecoration : MonoBehaviour
    {
        [SerializeField]
        private Image imgDecoration;
        [SerializeField]
        private Text txtQuantity;

        [SerializeField]
        private EmphasizedTextBuilder emphasizer;

        public void SetDecoration(Sprite decorationImage, int quantity)
        {
            imgDecoration.sprite = decorationImage;
            txtQuantity.text = emphasizer.EmphasizeText(quantity);
        }

        private void OnValidate()
        {
            
        }
    }
}
