/*
 * Plays timed spawns one after another. SyncedOperation queues every enemy spawn and then every
 * ally spawn, and ProcessNext takes one, sends each of its characters through the enemy or ally
 * ingress, and waits. When all of that spawn's ingresses complete, a localized alert is shown with
 * ProcessNext as its continuation, so the next spawn starts only after the alert. Once the queue
 * is empty, the after-operation callback receives the round number.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Generators.Spawn;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Combat.Sync
{
    public class TimedSpawnSynchronizer : ICombatSynchronizer
    {
        private CombatUI combatUI;
        private IEnumerable<TimedSpawn> timedSpawnEnemies;
        private IEnumerable<TimedSpawn> timedSpawnAllies;
        private int currentRound;
        private Action<int> afterOperation;
        
        /// <summary>
        /// Each entry pairs a spawn with whether it is an enemy spawn. currentTimedSpawn keeps the
        /// spawn in progress because the completion handler needs its message key.
        /// </summary>
        private Queue<Tuple<TimedSpawn, bool>> timedSpawnToProcess;
        private TimedSpawn currentTimedSpawn;
        private int ingressCounter;


        public TimedSpawnSynchronizer(
            CombatUI combatUI,
            IEnumerable<TimedSpawn> timedSpawnEnemies,
            IEnumerable<TimedSpawn> timedSpawnAllies,
            int currentRound,
            Action<int> afterOperation)
        {
            this.combatUI = combatUI;

            this.timedSpawnEnemies = timedSpawnEnemies;
            this.timedSpawnAllies = timedSpawnAllies;
            this.currentRound = currentRound;
            this.afterOperation = afterOperation;

            timedSpawnToProcess = new Queue<Tuple<TimedSpawn, bool>>();
            ingressCounter = 0;
        }


        public void SyncedOperation()
        {
            foreach (TimedSpawn ts in timedSpawnEnemies)
            {
                timedSpawnToProcess.Enqueue(new Tuple<TimedSpawn, bool>(ts, true));
            }

            foreach (TimedSpawn ts in timedSpawnAllies)
            {
                timedSpawnToProcess.Enqueue(new Tuple<TimedSpawn, bool>(ts, false));
            }

            ProcessNext();
        }


        private void ProcessNext()
        {
            if (timedSpawnToProcess.Count > 0)
            {
                Tuple<TimedSpawn, bool> processed = timedSpawnToProcess.Dequeue();
                currentTimedSpawn = processed.Item1;
                bool isEnemySpawn = processed.Item2;

                // Counts the spawn's characters; the count goes down by one on each
                // IngressCompleted event.
                ingressCounter = currentTimedSpawn.Spawn.Count();

                // An empty spawn would never raise a completion, so it is skipped with a warning
                // and the next one is taken directly.
                if (ingressCounter == 0)
                {
                    UnityEngine.Debug.LogWarning("A timed spawn with no spawns was detected");
                    ProcessNext();
                    return;
                }

                combatUI.IngressCompleted += CombatUI_IngressCompleted;

                foreach (ICharacter c in currentTimedSpawn.Spawn)
                {
                    if (isEnemySpawn)
                    {
                        combatUI.EnemyIngress(c);
                    }
                    else
                    {
                        combatUI.AllyIngress(c);
                    }
                }
            }
            else
            {
                // This runs at once when there were no spawns at all; otherwise it runs after the
                // last spawn's alert calls back into ProcessNext.
                afterOperation.Invoke(currentRound);
            }
        }


        private void CombatUI_IngressCompleted(object sender, EventArgs e)
        {
            UnityEngine.Debug.Log("Timed spawn ingress received!");
            ingressCounter--;

            // Example: a spawn of 3 characters finishes on the third event. The handler detaches
            // before the alert, so the next spawn's subscription starts from a single handler.
            if (ingressCounter == 0)
            {
                combatUI.IngressCompleted -= CombatUI_IngressCompleted;
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(currentTimedSpawn.SpawnMessageLocKey), ProcessNext);
            }
        }
    }
}
