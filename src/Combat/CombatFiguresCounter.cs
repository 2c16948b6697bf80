/*
 * Accumulates the statistics of one combat: kills, shared kills, rounds reached, and whether the
 * phalanx broke and with what fatigue. ProcessFigures copies them onto the player's
 * DefeatedEnemies record as the last-combat figures.
 */
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat
{
    public class CombatFiguresCounter
    {
        private int kills;
        private int sharedKills;
        private int rounds;
        private bool phalanxBroken;
        private int phalanxFatigue;
        
        public CombatFiguresCounter()
        {
            kills = 0;
            sharedKills = 0;
            rounds = 0;
            phalanxBroken = false;
            phalanxFatigue = 0;
        }
        public void AddKill()
        {
            kills++;
        }

        public void AddSharedKill()
        {
            sharedKills++;
        }

        /// <summary>
        /// Overwrites rather than adds. The caller passes the current round number, so the last
        /// value set is the one reported.
        /// </summary>
        public void SetRounds(int currentRound)
        {
            rounds = currentRound;
        }

        public void PhalanxBroken(int fatigue)
        {
            phalanxBroken = true;
            phalanxFatigue = fatigue;
        }

        /// <summary>
        /// Copies the values without resetting them. Only a new instance starts from zero.
        /// </summary>
        public void ProcessFigures(IPlayer player)
        {
            player.DefeatedEnemies.LastCombatKillCount = kills;
            player.DefeatedEnemies.LastCombatSharedKillCount = sharedKills;
            player.DefeatedEnemies.LastCombatLength = rounds;
            player.DefeatedEnemies.LastPhalanxBroken = phalanxBroken;
            player.DefeatedEnemies.LastPhalanxBrokenFatigue = phalanxFatigue;
        }
    }
}
