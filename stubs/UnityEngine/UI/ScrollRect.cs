// Stand-in for the Unity engine: ScrollRect, a scrolled UI area (state only; shares its position with its scrollbar).
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public Scrollbar verticalScrollbar;

        [SerializeField]
        private float m_VerticalNormalizedPosition;

        // 0 at the bottom, 1 at the top.
        public float verticalNormalizedPosition
        {
            get => verticalScrollbar != null ? verticalScrollbar.value : m_VerticalNormalizedPosition;
            set
            {
                m_VerticalNormalizedPosition = Mathf.Clamp01(value);
                if (verticalScrollbar != null)
                {
                    verticalScrollbar.value = m_VerticalNormalizedPosition;
                }
            }
        }
    }
}
