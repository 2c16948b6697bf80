/*
 * Holds the folder and file name of the decorations AssetBundle. AssetBundlePath joins them into a
 * relative path that the database factory roots under the streaming assets folder.
 */
using System.IO;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations.Database
{
    public class AssetBundleDecorationsConfiguration : ScriptableObject
    {
        [SerializeField, Tooltip("Decoration AssetBundles folder")]
        private string assetBundleFolder;
        [SerializeField, Tooltip("Decoration AssetBundles name")]
        private string assetBundleName;

        public string AssetBundlePath => Path.Combine(assetBundleFolder, assetBundleName);
    }
}
