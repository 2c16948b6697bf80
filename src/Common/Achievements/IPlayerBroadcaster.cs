/*
 * Relays events from a player object to subscribers. WirePlayer takes the player whose events are
 * relayed. Most events are plain EventHandler deed notices, with the same names as on
 * INarrationReporter. A few carry data: DecorationAdded passes the Decoration, RankChanged passes
 * RankEventArgs, and SurvivedWithScore passes an int score. MoneyChanged, PlayerSkillChanged and
 * Won carry no payload, so subscribers must read current values from the player themselves.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence;
using System;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Broadcasts relevant events from the player object.
    /// </summary>
    public interface IPlayerBroadcaster
    {
        event EventHandler CarthagoNova;
        event EventHandler Consul;
        event EventHandler<Decoration> DecorationAdded;
        event EventHandler Disbelief;
        event EventHandler KilledChiliarch;
        event EventHandler KilledGiant;
        event EventHandler MasterSpy;
        event EventHandler ModelCitizenAfrica;
        event EventHandler ModelCitizenHispania;
        event EventHandler ModelCitizenMacedonia;
        event EventHandler MoneyChanged;
        event EventHandler PlayerSkillChanged;
        event EventHandler<RankEventArgs> RankChanged;
        event EventHandler Senator;
        event EventHandler Survived;
        event EventHandler<int> SurvivedWithScore;
        event EventHandler Won;
        event EventHandler WonFootRace;
        event EventHandler WonFootRaceElite;
        event EventHandler WonJavelinContest;
        event EventHandler WonJavelinContestElite;
        event EventHandler WonSparringDuel;
        event EventHandler WonWrestling;

        /// <summary>
        /// The player passed here is the source whose events the broadcaster relays.
        /// </summary>
        void WirePlayer(IPlayer playerCharacter);
    }
}
