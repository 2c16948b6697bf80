/*
 * Collects enemy and ally substitutes, then plays one UI ingress per substitute and runs the round
 * on the turn handler only after every ingress has reported completion. SyncedOperation sets the
 * pending count and the completion handler counts it down, so the two share it. Substitutes must
 * be added before SyncedOperation is called.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Sync
{
    public class SubstitutionSynchronizer : ICombatSynchronizer
    {
        private TurnHandler turnHandler;
        private CombatUI combatUI;
        private ICollection<ICharacter> enemySubstitutes;
        private ICollection<ICharacter> allySubstitutes;
        private int ingressCounter;


        public SubstitutionSynchronizer(CombatUI combatUI, TurnHandler turnHandler)
        {
            this.turnHandler = turnHandler;
            this.combatUI = combatUI;

            enemySubstitutes = new List<ICharacter>();
            allySubstitutes = new List<ICharacter>();
            ingressCounter = 0;
        }


        public void AddEnemySubstitute(ICharacter substitute)
        {
            enemySubstitutes.Add(substitute);
        }

        public void AddAllySubstitute(ICharacter substitute)
        {
            allySubstitutes.Add(substitute);
        }


        public void SyncedOperation()
        {
            ingressCounter = enemySubstitutes.Count + allySubstitutes.Count;
            Debug.Log("Substituting " + ingressCounter + " elements!");
            Debug.Log(enemySubstitutes.Count + " of those are enemies!");

            // With no substitutes no completion event would ever arrive, so the round is run at
            // once instead of waiting.
            if (ingressCounter == 0)
            {
                // Skip the ingress process
                turnHandler.ExecuteRound();
                return;
            }

            // Subscribing before the ingresses are issued means a completion raised during one of
            // those calls is still counted.
            combatUI.IngressCompleted += CombatUI_IngressCompleted;

            foreach (var enemy in enemySubstitutes)
            {
                combatUI.EnemyIngress(enemy);
            }

            foreach (var ally in allySubstitutes)
            {
                combatUI.AllyIngress(ally);
            }
        }


        private void CombatUI_IngressCompleted(object sender, EventArgs e)
        {
            Debug.Log("Full ingress received!");
            ingressCounter--;

            // Example: one enemy and two allies set the count to 3. The third completion brings it
            // to 0, detaches the handler so that later ingresses are not counted here, and runs
            // the round.
            if (ingressCounter == 0)
            {
                Debug.Log("Ingresses all done!");
                combatUI.IngressCompleted -= CombatUI_IngressCompleted;
                turnHandler.ExecuteRound();
            }
        }
    }
}
