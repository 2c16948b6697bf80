/*
 * Delays the removal of defeated characters. Anyone added during a round survives the next
 * RoundStarted call and is removed from the game on the call after it. ScrapAll removes everything
 * still held at once.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat
{
    public class DefeatedScrapper
    {
        private Queue<ICharacter> defeatedThisRound;
        private Queue<ICharacter> previouslyDefeated;

        public DefeatedScrapper()
        {
            defeatedThisRound = new Queue<ICharacter>();
            previouslyDefeated = new Queue<ICharacter>();
        }

        public void AddDefeated(ICharacter defeated)
        {
            defeatedThisRound.Enqueue(defeated);
        }

        /// <summary>
        /// Example: a character defeated in round 3 moves to previouslyDefeated when round 4
        /// starts, and RemoveFromGame is called on it when round 5 starts.
        /// </summary>
        public void RoundStarted()
        {
            ScrapQueue(previouslyDefeated);

            while (defeatedThisRound.Count > 0)
            {
                previouslyDefeated.Enqueue(defeatedThisRound.Dequeue());
            }
        }

        public void ScrapAll()
        {
            ScrapQueue(previouslyDefeated);
            ScrapQueue(defeatedThisRound);
        }

        private void ScrapQueue(Queue<ICharacter> defeatedQueue)
        {
            while (defeatedQueue.Count > 0)
            {
                defeatedQueue.Dequeue().RemoveFromGame();
            }
        }
    }
}
