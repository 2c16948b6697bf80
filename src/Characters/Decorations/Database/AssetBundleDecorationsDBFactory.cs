/*
 * Loads the decorations AssetBundle from the streaming assets folder once, in the constructor.
 */
using System.IO;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations.Database
{
    public class AssetBundleDecorationsDBFactory
    {
        private AssetBundle decorations;

        public AssetBundleDecorationsDBFactory(AssetBundleDecorationsConfiguration assetBundleConfig)
        {
            decorations = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, assetBundleConfig.AssetBundlePath));
        }

        public DecorationDatabase MakeDatabase()
        {
            // Every call reads the same loaded bundle again and builds a new DecorationDatabase
            // from all the Decoration assets in it.
            return new DecorationDatabase(decorations.LoadAllAssets<Decoration>());
        }
    }
}
