/*
 * Shows the stored hall of fame and returns to a configured scene when closed. Awake hooks the
 * close button and reads the entries from the serializer, and Start later hands them to the
 * container, so a null list reaches Populate unchanged. If reading throws
 * HallOfFameCorruptedException, a warning is logged and the component waits for the serializer's
 * HoFChanged event. The first change closes the screen. Closing loads afterCloseScene through the
 * scene changer.
 */
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.HallOfFame.UI;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Exceptions;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.HallOfFame
{
    public class HallOfFameMain : MonoBehaviour
    {
        [Tooltip("The current serializer used for the hall of fame")]
        [SerializeField]
        private HallOfFameSerializer hallOfFameSerializer;

        [SerializeField]
        private Button btnClose;

        [Tooltip("Go to this scene on close")]
        [SerializeField]
        private SceneField afterCloseScene;

        [Header("UI")]
        [Tooltip("The UI element containing the Hall of Fame")]
        [SerializeField]
        private HallOfFameContainer hofContainer;

        private ICollection<HallOfFameEntry> currentEntries;

        private void Awake()
        {
            try
            {
                btnClose.onClick.AddListener(Close);
                // The null-conditional leaves currentEntries null when no hall of fame is stored
                // yet. It stays null as well when the read throws.
                currentEntries = hallOfFameSerializer.GetCurrentHallOfFame()?.Entries;
                
            }
            catch (HallOfFameCorruptedException ex)
            {
                Debug.LogWarning("The Hall of Fame could not be opened:  " + ex.InnerException.Message);

                // Listen if HoF changed
                hallOfFameSerializer.HoFChanged += HallOfFameSerializer_HoFChanged;
            }
        }
        /// <summary>
        /// Unsubscribes before closing so that a later change event cannot trigger a second scene
        /// load.
        /// </summary>
        private void HallOfFameSerializer_HoFChanged(object sender, EventArgs e)
        {
            // No need to keep listening
            hallOfFameSerializer.HoFChanged -= HallOfFameSerializer_HoFChanged;

            Close();
        }
        // Use this for initialization
        void Start()
        {
            // Start runs after Awake, so currentEntries already holds the read result here. The
            // container shows its no-entries text for null or empty.
            hofContainer.Populate(this.currentEntries);
        }
        private void Close()
        {
            GameManagementLocator.SceneChanger.LoadScene(afterCloseScene.SceneName);
        }
        private void OnValidate()
        {
            
        }

        
    }
}
