// Stand-in for the Unity engine: Image, a UI picture (state only).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;

        [SerializeField]
        private float m_FillAmount = 1f;

        private Sprite m_OverrideSprite;

        // The sprite shown: the override when one is set, otherwise sprite.
        public Sprite overrideSprite
        {
            get => m_OverrideSprite != null ? m_OverrideSprite : sprite;
            set => m_OverrideSprite = value;
        }

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }
}
