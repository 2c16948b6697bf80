/*
 * Pairs each deed event with a parameterless method of the same name prefixed with On. This is the
 * usual .NET shape for a method that reports the deed and raises the matching event. Every event
 * uses plain EventHandler, so subscribers learn only that the deed happened, with no count or
 * detail attached. The seventeen deed names match events of the same name on IPlayerBroadcaster. A
 * new deed added here therefore usually needs both an event and its On method, kept in step with
 * the broadcaster.
 */
using Vellezo.Rlcs;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Keeps count of how many times a given extraordinary player deed has taken place.
    /// </summary>
    public interface INarrationReporter
    {
        /// <summary>
        /// Event names and their On methods must stay paired by name; renaming one side alone
        /// breaks that pairing for subscribers and callers.
        /// </summary>
        event EventHandler CarthagoNova;
        event EventHandler Disbelief;
        event EventHandler MasterSpy;
        event EventHandler ModelCitizenAfrica;
        event EventHandler ModelCitizenHispania;
        event EventHandler ModelCitizenMacedonia;
        event EventHandler Survived;
        event EventHandler WonFootRace;
        event EventHandler WonFootRaceElite;
        event EventHandler WonJavelinContest;
        event EventHandler WonJavelinContestElite;
        event EventHandler WonSparringDuel;
        event EventHandler WonWrestling;
        event EventHandler KilledChiliarch;
        event EventHandler KilledGiant;
        event EventHandler Senator;
        event EventHandler Consul;
        void OnCarthagoNova();
        void OnConsul();
        void OnDisbelief();
        void OnKilledChiliarch();
        void OnKilledGiant();
        void OnMasterSpy();
        void OnModelCitizenAfrica();
        void OnModelCitizenHispania();
        void OnModelCitizenMacedonia();
        void OnWonFootRace();
        void OnWonFootRaceElite();
        void OnWonJavelinContest();
        void OnWonJavelinContestElite();
        void OnWonSparringDuel();
        void OnWonWrestling();
        void OnSenator();
        void OnSurvived();
    }
}
