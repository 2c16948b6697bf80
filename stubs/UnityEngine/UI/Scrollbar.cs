// Stand-in for the Unity engine: Scrollbar, a UI scroll position in 0..1 (state only).
namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [SerializeField]
        private float m_Value;

        public float value
        {
            get => m_Value;
            set => m_Value = Mathf.Clamp01(value);
        }
    }
}
