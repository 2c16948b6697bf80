/*
 * Records a position index for each fighter character in a combat, and forgets a character when it
 * is knocked out or when combat finishes, unsubscribing from its KO event each time.
 */
using Vellezo.Rlcs.Characters;
using System.Collections.Generic;
using UnityEngine;
using Vellezo.Rlcs.Combat.CustomEvents;

namespace Vellezo.Rlcs.Combat.UI
{
    public class FighterUIPositionTracker : IFinishCombatListener
    {
        private Dictionary<ICharacter, int> positions;

        public FighterUIPositionTracker()
        {
            positions = new Dictionary<ICharacter, int>();
        }

        public void AddFighterCharacter(ICharacter fighterCharacter, int position)
        {
            // Dictionary.Add throws if the character is already tracked, and that happens before
            // the KO subscription.
            positions.Add(fighterCharacter, position);
            fighterCharacter.Fighter.Ko += Fighter_Ko;

        }

        public void OnCombatFinished()
        {
            foreach (ICharacter c in positions.Keys)
                c.Fighter.Ko -= Fighter_Ko;

            positions.Clear();
        }

        /// <summary>
        /// Unknown characters, including ones already removed after a KO, log an error and yield
        /// position 0.
        /// </summary>
        public int GetPosition(ICharacter fighterCharacter)
        {            
            try
            {
                return positions[fighterCharacter];
            }
            catch(KeyNotFoundException e)
            {
                Debug.LogError($"Could not find fighter character for position: {e.Message}");
                return 0;
            }
        }

        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            // Unsubscribes through the defeated character in the event args rather than the
            // sender.
            e.Defeated.Fighter.Ko -= Fighter_Ko;

            if (!positions.Remove(e.Defeated))
                Debug.LogError("Trying to remove a non-existing Character in positions dictionary");
        }
    }
}
