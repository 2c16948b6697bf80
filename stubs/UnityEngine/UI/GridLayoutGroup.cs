// Stand-in for the Unity engine: GridLayoutGroup, a UI grid (state only).
namespace UnityEngine.UI
{
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
            UpperLeft = 0,
            UpperRight = 1,
            LowerLeft = 2,
            LowerRight = 3
        }

        public Corner startCorner = Corner.UpperLeft;

        [SerializeField]
        private int m_ConstraintCount = 2;

        // Cells per row or column: at least one.
        public int constraintCount
        {
            get => m_ConstraintCount;
            set => m_ConstraintCount = Mathf.Max(1, value);
        }
    }
}
