// Stand-in for the Unity engine: Transform, the hierarchy (parent, children, sibling order) and a plain position state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        // Serialized so that JSON objects can set them and Instantiate copies them.
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Quaternion m_Rotation = Quaternion.identity;
        [SerializeField] private Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

        internal Transform()
        {
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        // The position follows the parent's translation; rotation and scale are plain state.
        public Vector3 position
        {
            get => parentTransform == null ? m_LocalPosition : parentTransform.position + m_LocalPosition;
            set => m_LocalPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        internal Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Quaternion rotation
        {
            get => m_Rotation;
            set => m_Rotation = value;
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform)
            {
                return;
            }
            Vector3 worldPosition = position;
            int scene = gameObject.Scene;
            Siblings?.Remove(this);
            parentTransform = newParent;
            Siblings?.Add(this);
            if (newParent == null)
            {
                gameObject.sceneHandle = scene;
            }
            if (worldPositionStays)
            {
                position = worldPosition;
            }
            gameObject.SyncTree();
        }

        // The list this transform is ordered in: its parent's children, or the scene's roots.
        private List<Transform> Siblings =>
            parentTransform != null ? parentTransform.children : gameObject.isAsset ? null : Host.roots;

        public int GetSiblingIndex()
        {
            return Siblings?.IndexOf(this) ?? 0;
        }

        public void SetAsFirstSibling()
        {
            MoveInSiblings(0);
        }

        public void SetAsLastSibling()
        {
            MoveInSiblings(-1);
        }

        private void MoveInSiblings(int index)
        {
            List<Transform> siblings = Siblings;
            if (siblings != null)
            {
                siblings.Remove(this);
                siblings.Insert(index < 0 ? siblings.Count : index, this);
            }
        }

        public void Translate(float x, float y, float z)
        {
            m_LocalPosition += new Vector3(x, y, z);
        }

        // Used when a Transform is swapped for a RectTransform: takes over its place in the hierarchy.
        internal void CopyStateFrom(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_Rotation = old.m_Rotation;
            m_LocalScale = old.m_LocalScale;
            parentTransform = old.parentTransform;
            children.AddRange(old.children);
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
            List<Transform> siblings = parentTransform != null ? parentTransform.children : Host.roots;
            int index = siblings.IndexOf(old);
            if (index >= 0)
            {
                siblings[index] = this;
            }
        }

        // Makes a detached transform (a tree being built) a child or a root, without lifecycle messages.
        internal void Link(Transform newParent)
        {
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }
    }
}
