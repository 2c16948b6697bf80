// Stand-in for the Unity engine: RectTransform, a UI rectangle (plain state and arithmetic, no layout pass).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        [SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 m_SizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        // Kept as the x/y of the local position (the anchors' reference point is the parent's origin).
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Vector2 anchorMin
        {
            get => m_AnchorMin;
            set => m_AnchorMin = value;
        }

        public Vector2 anchorMax
        {
            get => m_AnchorMax;
            set => m_AnchorMax = value;
        }

        public Vector2 pivot
        {
            get => m_Pivot;
            set => m_Pivot = value;
        }

        public Vector2 sizeDelta
        {
            get => m_SizeDelta;
            set => m_SizeDelta = value;
        }

        // Size = sizeDelta plus the anchors' share of the parent rectangle (none for a root: no screen layout is done).
        public Rect rect
        {
            get
            {
                Rect parentRect = parent is RectTransform rectParent ? rectParent.rect : new Rect();
                float width = m_SizeDelta.x + (m_AnchorMax.x - m_AnchorMin.x) * parentRect.width;
                float height = m_SizeDelta.y + (m_AnchorMax.y - m_AnchorMin.y) * parentRect.height;
                return new Rect(-m_Pivot.x * width, -m_Pivot.y * height, width, height);
            }
        }

        // Bottom-left, top-left, top-right, bottom-right, around the world position.
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            Vector3 origin = position;
            fourCornersArray[0] = origin + new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = origin + new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = origin + new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = origin + new Vector3(r.xMax, r.yMin, 0f);
        }
    }
}
