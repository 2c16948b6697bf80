using Vellezo.Rlcs.Combat;
using System.IO;
using UnityEngine;

namespace Vellezo.Rlcs.Management.CombatLoading
{
    /// <summary>
    /// This loader uses a folder of asset bundles to load according to the campaign.
    /// Only one asset bundle is loaded at a time.
    /// </summary>
    public class AssetBundleCombatLoader : MonoBehaviour, ICombatLoader
    {
        [SerializeField]
        private CombatMaker combatMaker;

        [SerializeField]
        private string combatAssetBundleMainName;

        private string currentCampaign;

        private AssetBundle loadedAssetBundle;

        /// <summary>
        /// A combatName missing from the bundle makes LoadAsset return null, and launching then
        /// throws.
        /// </summary>
        public void LoadCombat(string campaign, string combatName)
        {
            CheckLoadedAssetBundle(campaign);
            // LoadFromFile returns null when the file can't be loaded. A later call retries,
            // because the null bundle forces a reload.
            if(loadedAssetBundle == null)
            {
                throw new UnityException("Assetbundle for " + campaign + " not found");
            }
            // Load asset.
            loadedAssetBundle.LoadAsset<CombatContextData>(combatName).LaunchCombat(combatMaker);
        }

        private void CheckLoadedAssetBundle(string campaign)
        {
            // Check if the campaign assetBundle is loaded.
            if(loadedAssetBundle != null)
            {
                // Next, check if it's the current one. If it's the case, then don't do anything, just launch.
                if(currentCampaign == campaign)
                {
                    return;
                }
                Debug.Log("Unloading assetbundle: " + loadedAssetBundle.name);
                // Unload(true) also destroys assets already loaded from the old bundle. Only one
                // campaign bundle is kept at a time.
                loadedAssetBundle.Unload(true);
            }
            // Get the assetbundle and load it.
            string combatAssetBundleCampaignName = Path.Combine(combatAssetBundleMainName, campaign);
            Debug.Log("Loading new assetBundle: " + combatAssetBundleCampaignName);
            // The bundle is read from streamingAssetsPath/combatAssetBundleMainName/campaign.
            loadedAssetBundle =
                AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, combatAssetBundleCampaignName));
            currentCampaign = campaign;
        }
    }
}
