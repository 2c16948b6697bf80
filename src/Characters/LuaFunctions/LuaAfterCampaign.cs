/*
 * Gives Dialogue System Lua two ways to end a campaign: Retirement records the player as retired
 * under the given campaign key and then loads the retirement scene, while NextCampaign only loads
 * the next campaign scene. Both names are bound in OnEnable and removed in OnDisable.
 */
using PixelCrushers.DialogueSystem;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Management;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    public class LuaAfterCampaign : MonoBehaviour
    {
        [SerializeField, Tooltip("Scene launched on retirement")]
        SceneField retirementScene = default;

        [SerializeField, Tooltip("Scene launched on continue")]
        SceneField nextCampaignScene = default;

        void OnEnable()
        {
            // The lambdas are never run; they only pick out each method's signature for
            // registration.
            Lua.RegisterFunction(nameof(Retirement), this, SymbolExtensions.GetMethodInfo(() => Retirement(string.Empty)));
            Lua.RegisterFunction(nameof(NextCampaign), this, SymbolExtensions.GetMethodInfo(() => NextCampaign()));
        }
        void OnDisable()
        {
            Lua.UnregisterFunction(nameof(Retirement));
            Lua.UnregisterFunction(nameof(NextCampaign));
        }

        void Retirement(string lastCampaignLocKey)
        {
            PlayerLocator.GetPlayer().RegisterRetired(lastCampaignLocKey);
            GameManagementLocator.SceneChanger.LoadScene(retirementScene.SceneName);
        }

        void NextCampaign()
        {
            GameManagementLocator.SceneChanger.LoadScene(nextCampaignScene.SceneName);
        }
        void OnValidate()
        {
        }
    }
}
