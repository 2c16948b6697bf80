/*
 * Acts as the root object of one foraging session. Waking it raises the static ForagingStarted
 * event and resets the shared ForagingData. Destroying it through Close raises ForagingFinished.
 * It also passes ambush sets and settlement happening sets on to the CurrentTileProcessor, and
 * shows a localized start message once the map reports that it has loaded.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Foraging.Ambushes;
using Vellezo.Rlcs.Foraging.SettlementHappenings;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Management.Alerts;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    /// <summary>
    /// Main foraging script.
    /// </summary>
    public class MainForaging : MonoBehaviour
    {
        #region static events
        public static event EventHandler ForagingStarted;
        public static event EventHandler ForagingFinished;
        #endregion

        [SerializeField]
        private Map map;

        [SerializeField]
        private ForagingData foragingData;

        [SerializeField]
        private CurrentTileProcessor currentTileProcessor;

        [SerializeField]
        private string startMessage;

        public void Close()
        {
            Destroy(gameObject);
        }

        public void InitPossibleAmbushes(AmbushSet possibleAmbushes)
        {
            currentTileProcessor.InitAmbushPicker(new AmbushPicker(possibleAmbushes));
        }

        /// <summary>
        /// Wraps the player's used-happenings record in a session-level tracker, so happenings used
        /// during this foraging session are recorded through it.
        /// </summary>
        public void InitSpecificSettlementHappenings(SettlementHappeningSet happenings)
        {
            IUsedHappenings usedHappenings = new ForagingSessionUsedHappenings(PlayerLocator.GetPlayer().UsedHappenings);
            currentTileProcessor.InitSettlementHappeningPicker(new SettlementHappeningPicker(happenings), usedHappenings);
        }

        /// <summary>
        /// Both static events pass a null sender. The MapLoaded subscription here relies on Unity
        /// running Awake before Map.Start raises that event.
        /// </summary>
        private void Awake()
        {
            ForagingStarted?.Invoke(null, null);
            foragingData.Reset(PlayerLocator.GetPlayer());
            map.MapLoaded += Map_MapLoaded;
        }

        /// <summary>
        /// Because this runs on any destruction, not only through Close, ForagingFinished is raised
        /// however the session object goes away.
        /// </summary>
        private void OnDestroy()
        {
            ForagingFinished?.Invoke(null, null);
        }

        private void Map_MapLoaded(object sender, EventArgs e)
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(startMessage));
        }

        private void OnValidate()
        {

        }
    }
}
