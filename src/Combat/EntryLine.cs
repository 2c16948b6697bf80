/*
 * Holds reinforcements for both sides in two stages, waiting and ready. A character added now
 * joins combat only on the second LetInReplacements call after it. The clearing methods end the
 * line: one removes every queued character from the game, the other does that only for enemies and
 * hands the allies back to the caller.
 */
using Vellezo.Rlcs.Characters;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Combat
{
    public class EntryLine
    {
        private Queue<ICharacter> enemyReplacementsWaiting;
        private Queue<ICharacter> enemyReplacementsReady;
        private Queue<ICharacter> allyReplacementsWaiting;
        private Queue<ICharacter> allyReplacementsReady;

        public EntryLine()
        {
            enemyReplacementsWaiting = new Queue<ICharacter>();
            enemyReplacementsReady = new Queue<ICharacter>();
            allyReplacementsWaiting = new Queue<ICharacter>();
            allyReplacementsReady = new Queue<ICharacter>();
        }

        public bool HasEnemies => enemyReplacementsWaiting.Count > 0 || enemyReplacementsReady.Count > 0;

        public bool HasAllies => allyReplacementsWaiting.Count > 0 || allyReplacementsReady.Count > 0;

        public void AddReplacementEnemy(ICharacter newEnemy)
        {
            enemyReplacementsWaiting.Enqueue(newEnemy);
        }

        public void AddReplacementAlly(ICharacter newEnemy)
        {
            allyReplacementsWaiting.Enqueue(newEnemy);
        }

        /// <summary>
        /// Ready characters leave first, and only then do waiting ones become ready, so nothing
        /// passes both stages in one call. Example: an ally added before call 1 is moved to ready
        /// by call 1 and returned by call 2. In the returned queue, enemies come before allies.
        /// </summary>
        public Queue<ICharacter> LetInReplacements()
        {
            Queue<ICharacter> joinedCombat = new Queue<ICharacter>();

            QueueTransfer(enemyReplacementsReady, joinedCombat);
            QueueTransfer(allyReplacementsReady, joinedCombat);

            QueueTransfer(enemyReplacementsWaiting, enemyReplacementsReady);
            QueueTransfer(allyReplacementsWaiting, allyReplacementsReady);

            return joinedCombat;
        }

        /// <summary>
        /// Allies are returned with waiting ones before ready ones, and RemoveFromGame is not
        /// called on them. All four queues are empty afterwards.
        /// </summary>
        public ICollection<ICharacter> ClearAllPreservingAllies()
        {
            ClearQueue(enemyReplacementsWaiting);
            ClearQueue(enemyReplacementsReady);

            ICollection<ICharacter> allies = new List<ICharacter>();

            while (allyReplacementsWaiting.Count > 0)
            {
                allies.Add(allyReplacementsWaiting.Dequeue());
            }

            while (allyReplacementsReady.Count > 0)
            {
                allies.Add(allyReplacementsReady.Dequeue());
            }

            return allies;
        }

        public void ClearAll()
        {
            ClearQueue(enemyReplacementsWaiting);
            ClearQueue(enemyReplacementsReady);
            ClearQueue(allyReplacementsWaiting);
            ClearQueue(allyReplacementsReady);
        }

        /// <summary>
        /// Characters move one by one in order, so the destination gets them behind anything it
        /// already holds.
        /// </summary>
        private void QueueTransfer(Queue<ICharacter> originQueue, Queue<ICharacter> destinationQueue)
        {
            while (originQueue.Count > 0)
            {
                var character = originQueue.Dequeue();
                destinationQueue.Enqueue(character);
            }
        }

        private void ClearQueue(Queue<ICharacter> queueToClear)
        {
            while (queueToClear.Count > 0)
            {
                queueToClear.Dequeue().RemoveFromGame();
            }
        }
    }
}
