/*
 * Exposes one parameterless event per narrated deed, together with a matching public On method
 * that raises it with this component as sender and empty arguments. Callers report a deed by
 * calling its On method, and PlayerBroadcaster.WirePlayer subscribes to the events through
 * INarrationReporter. Nothing here records that a deed already happened, so calling an On method
 * twice raises the event twice.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Raises an event for each extraordinary player deed that the narrations signal.
    /// </summary>
    public class NarrationReporter : MonoBehaviour, INarrationReporter
    {
        /// <summary>
        /// There are seventeen events, and within this class each one is raised only by the On
        /// method of the same name.
        /// </summary>
        public event EventHandler CarthagoNova;
        public event EventHandler Disbelief;
        public event EventHandler MasterSpy;
        public event EventHandler ModelCitizenAfrica;
        public event EventHandler ModelCitizenHispania;
        public event EventHandler ModelCitizenMacedonia;
        public event EventHandler Survived;
        public event EventHandler WonFootRace;
        public event EventHandler WonFootRaceElite;
        public event EventHandler WonJavelinContest;
        public event EventHandler WonJavelinContestElite;
        public event EventHandler WonSparringDuel;
        public event EventHandler WonWrestling;
        public event EventHandler KilledChiliarch;
        public event EventHandler KilledGiant;
        public event EventHandler Senator;
        public event EventHandler Consul;

        /// <summary>
        /// Each On method reads the event once through ?., so an event with no subscribers is
        /// skipped without a null reference.
        /// </summary>
        public void OnCarthagoNova() => CarthagoNova?.Invoke(this, EventArgs.Empty);
        public void OnConsul() => Consul?.Invoke(this, EventArgs.Empty);
        public void OnDisbelief() => Disbelief?.Invoke(this, EventArgs.Empty);
        public void OnKilledChiliarch() => KilledChiliarch?.Invoke(this, EventArgs.Empty);
        public void OnKilledGiant() => KilledGiant?.Invoke(this, EventArgs.Empty);
        public void OnMasterSpy() => MasterSpy?.Invoke(this, EventArgs.Empty);
        public void OnModelCitizenAfrica() => ModelCitizenAfrica?.Invoke(this, EventArgs.Empty);
        public void OnModelCitizenHispania() => ModelCitizenHispania?.Invoke(this, EventArgs.Empty);
        public void OnModelCitizenMacedonia() => ModelCitizenMacedonia?.Invoke(this, EventArgs.Empty);
        public void OnWonFootRace() => WonFootRace?.Invoke(this, EventArgs.Empty);
        public void OnWonFootRaceElite() => WonFootRaceElite?.Invoke(this, EventArgs.Empty);
        public void OnWonJavelinContest() => WonJavelinContest?.Invoke(this, EventArgs.Empty);
        public void OnWonJavelinContestElite() => WonJavelinContestElite?.Invoke(this, EventArgs.Empty);
        public void OnWonSparringDuel() => WonSparringDuel?.Invoke(this, EventArgs.Empty);
        public void OnWonWrestling() => WonWrestling?.Invoke(this, EventArgs.Empty);
        public void OnSenator() => Senator?.Invoke(this, EventArgs.Empty);
        public void OnSurvived() => Survived?.Invoke(this, EventArgs.Empty);
    }
}
