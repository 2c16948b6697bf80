using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.Opportunities
{
    /// <summary>
    /// Base asset for a tile action: Revealed decides whether the player sees it, and Run plays its
    /// narration.
    /// </summary>
    public abstract class Opportunity : ScriptableObject
    {
        //the opportunity text. such as "catch" or "scan area".
        //ideally, keep as a "double-type word", single-word of maximum 2 syllabes.
        [SerializeField] private string initialMessage;
        
        //button's text
        [SerializeField, Tooltip("Localization key of the command name")] 
        private string commandName;

        //how much time does it takes for an opportunity to be finalized
        [SerializeField] private float timeCost;
        
        //action to run when opportunity is chosen
        [SerializeField, Tooltip("Narration to execute when the opportunity is run by the player")]
        private Narration narrationOnRun;

        [SerializeField, Tooltip("This opportunity will be skipped if the player has already gathered enough supplies")]
        private bool skipOnFullSupplies;
        
        /// <summary>
        /// Called with the player and the game's random source; subclasses may consume rolls from
        /// it.
        /// </summary>
        public abstract bool Revealed(IPlayer player, IRandom random);
        public float TimeCost => timeCost;
        public bool SkipOnFullSupplies => skipOnFullSupplies;

        public void Run()
        {
            // narrationOnRun must be assigned. Run only starts it; no time is charged here.
            narrationOnRun.StartNarration();
        }

        public string GetCommandName(ILocalizer translator)
        {
            return translator.LocalizeKey(commandName);
        }

        /// <summary>
        /// initialMessage is looked up as a localization key, so each value needs an entry in the
        /// localizer.
        /// </summary>
        public string GetInitialMessage(ILocalizer translator)
        {
            return translator.LocalizeKey(initialMessage);
        }
        
    }
}
