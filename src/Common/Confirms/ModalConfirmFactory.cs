/*
 * Instantiates the modal confirm prefab and hands it the initializer after setting that
 * initializer's option wrapper to the PlayerPrefs-backed one. Callers can first ask
 * IsConfirmStopped to skip a confirm the player turned off.
 */
using Vellezo.Rlcs.Common.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// Shows modal confirms, unless the player asked not to see them again
    /// </summary>
    [CreateAssetMenu(fileName = "ModalConfirmFactory", menuName = "Rlcs/Common/ModalConfirmFactory")]
    public class ModalConfirmFactory : ScriptableObject
    {
        [SerializeField, Tooltip("Prefab of the modal confirm")]
        private ModalConfirm modalConfirmPrefab = default;

        private readonly IConfirmOptionWrapper optionWrapper = new PrefConfirmOptionWrapper();

        public bool IsConfirmStopped(IConfirmData data)
        {
            // Data with a null or empty stop option name is never reported as stopped, so such
            // confirms are always shown.
            return optionWrapper.IsConfirmStopped(data.StopShowingOptionName);
        }

        public void MakeModalConfirm(ConfirmInitializer initializer)
        {
            // Replaces any wrapper the caller set, so every confirm made here keeps its stop
            // option in PlayerPrefs.
            initializer.StopConfirmOptionWrapper = optionWrapper;
            Instantiate(modalConfirmPrefab).Initialize(initializer);
        }
    }
}
