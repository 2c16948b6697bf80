/*
 * Gathers many player-related events behind one component, so listeners subscribe in one place.
 * WirePlayer must be called with the player before those events fire. It attaches forwarding
 * lambdas to the player's narration reporter, decorations case, money, skills and rank, and to the
 * player itself. Each lambda re-raises the matching event here with the original sender and
 * arguments. No handler is ever removed, so wiring the same player twice doubles every forwarded
 * event.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Events;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Broadcasts, from one place, the player's events that achievements follow.
    /// </summary>
    public class PlayerBroadcaster : MonoBehaviour, IPlayerBroadcaster
    {
        public event EventHandler CarthagoNova;
        public event EventHandler Consul;
        /// <summary>
        /// DecorationAdded, RankChanged and SurvivedWithScore carry typed payloads that are passed
        /// through unchanged from their source events.
        /// </summary>
        public event EventHandler<Decoration> DecorationAdded;
        public event EventHandler Disbelief;
        public event EventHandler KilledChiliarch;
        public event EventHandler KilledGiant;
        public event EventHandler MasterSpy;
        public event EventHandler ModelCitizenAfrica;
        public event EventHandler ModelCitizenHispania;
        public event EventHandler ModelCitizenMacedonia;
        /// <summary>
        /// MoneyChanged relays the money object's WealthChanged event under a different name.
        /// </summary>
        public event EventHandler MoneyChanged;
        public event EventHandler PlayerSkillChanged;
        public event EventHandler<RankEventArgs> RankChanged;
        public event EventHandler Senator;
        public event EventHandler Survived;
        public event EventHandler<int> SurvivedWithScore;
        public event EventHandler Won;
        public event EventHandler WonFootRace;
        public event EventHandler WonFootRaceElite;
        public event EventHandler WonJavelinContest;
        public event EventHandler WonJavelinContestElite;
        public event EventHandler WonSparringDuel;
        public event EventHandler WonWrestling;

        /// <summary>
        /// Relays the events of the player, of its narration reporter and of its parts.
        /// </summary>
        public void WirePlayer(IPlayer playerCharacter)
        {
            // The reporter is read once, so a reporter the player gets later is not followed.
            INarrationReporter reporter = playerCharacter.NarrationReporter;
            reporter.CarthagoNova += (sender, e) => CarthagoNova?.Invoke(sender, e);
            reporter.Consul += (sender, e) => Consul?.Invoke(sender, e);
            reporter.Disbelief += (sender, e) => Disbelief?.Invoke(sender, e);
            reporter.KilledChiliarch += (sender, e) => KilledChiliarch?.Invoke(sender, e);
            reporter.KilledGiant += (sender, e) => KilledGiant?.Invoke(sender, e);
            reporter.MasterSpy += (sender, e) => MasterSpy?.Invoke(sender, e);
            reporter.ModelCitizenAfrica += (sender, e) => ModelCitizenAfrica?.Invoke(sender, e);
            reporter.ModelCitizenHispania += (sender, e) => ModelCitizenHispania?.Invoke(sender, e);
            reporter.ModelCitizenMacedonia += (sender, e) => ModelCitizenMacedonia?.Invoke(sender, e);
            reporter.Senator += (sender, e) => Senator?.Invoke(sender, e);
            reporter.Survived += (sender, e) => Survived?.Invoke(sender, e);
            reporter.WonFootRace += (sender, e) => WonFootRace?.Invoke(sender, e);
            reporter.WonFootRaceElite += (sender, e) => WonFootRaceElite?.Invoke(sender, e);
            reporter.WonJavelinContest += (sender, e) => WonJavelinContest?.Invoke(sender, e);
            reporter.WonJavelinContestElite += (sender, e) => WonJavelinContestElite?.Invoke(sender, e);
            reporter.WonSparringDuel += (sender, e) => WonSparringDuel?.Invoke(sender, e);
            reporter.WonWrestling += (sender, e) => WonWrestling?.Invoke(sender, e);

            playerCharacter.DecorationsCase.DecorationAdded += (sender, decoration) => DecorationAdded?.Invoke(sender, decoration);
            playerCharacter.Money.WealthChanged += (sender, e) => MoneyChanged?.Invoke(sender, e);
            // PlayerSkillChanged fires for both the short sword and the shield skill changes; the
            // sender and arguments are those of the source.
            playerCharacter.Skills.ShortSwordSkillChanged += (sender, e) => PlayerSkillChanged?.Invoke(sender, e);
            playerCharacter.Skills.ShieldSkillChanged += (sender, e) => PlayerSkillChanged?.Invoke(sender, e);
            playerCharacter.Rank.RankChanged += (sender, e) => RankChanged?.Invoke(sender, e);
            // The final score is forwarded as an int argument, separately from the parameterless
            // Survived event from the reporter.
            playerCharacter.SurvivingFinalScore += (sender, score) => SurvivedWithScore?.Invoke(sender, score);
            // Won comes from the player itself, not from the reporter.
            playerCharacter.Won += (sender, e) => Won?.Invoke(sender, e);
        }
    }
}
