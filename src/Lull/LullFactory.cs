/*
 * Instantiates the lull prefab as a child of a fixed parent and passes it its init data right
 * away, so building and configuring a lull happen in one call.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Lull
{
    public class LullFactory
    {
        private readonly LullInitGateway lullPrefab;
        private readonly Transform parent;

        public LullFactory(LullInitGateway lullPrefab, Transform parent)
        {
            this.lullPrefab = lullPrefab;
            this.parent = parent;
        }

        public void MakeLull(ILullInitData initData)
        {
            LullInitGateway lull = Object.Instantiate(lullPrefab, parent);
            lull.InitConfigurableData(initData);
        }
    }
}
