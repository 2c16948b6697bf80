/*
 * A dialogue sequencer command that reports a story milestone to the player's narration reporter.
 * The first parameter is matched against a fixed set of signal names, each tied to one reporter
 * method. An unknown name only logs a warning. The command always stops right after, so it never
 * waits.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common.Achievements;

namespace PixelCrushers.DialogueSystem.SequencerCommands {
    class SequencerCommandSignalEvt : SequencerCommand {
        /// <summary>
        /// These are the exact parameter strings a sequence must use. The match is case-sensitive,
        /// so "consul" would not match CONSUL.
        /// </summary>
        public const string PARAM_CARTHAGO_NOVA = "CARTHAGO_NOVA";
        public const string PARAM_MASTER_SPY = "MASTER_SPY";
        public const string PARAM_CIVIC_HISP = "CIVIC_CROWN_HISP";
        public const string PARAM_CIVIC_AFR = "CIVIC_CROWN_AFR";
        public const string PARAM_CIVIC_MAC = "CIVIC_CROWN_MAC";
        public const string PARAM_SURVIVED = "SURVIVED";
        public const string PARAM_RACE_WINNER = "RACE_WINNER";
        public const string PARAM_ELITE_RACE_WINNER = "ELITE_RACE_WINNER";
        public const string PARAM_JAVELIN_WINNER = "JAVELIN_WINNER";
        public const string PARAM_ELITE_JAVELIN_WINNER = "ELITE_JAVELIN_WINNER";
        public const string PARAM_SPARRING_WINNER = "SPARRING_WINNER";
        public const string PARAM_WRESTLE_WINNER = "WRESTLE_WINNER";
        public const string PARAM_KILLED_GIANT = "KILLED_GIANT";
        public const string PARAM_KILLED_CHILIARCH = "KILLED_CHILIARCH";
        public const string PARAM_SENATOR = "SENATOR";
        public const string PARAM_CONSUL = "CONSUL";

        public void Start() {
            // The reporter is fetched before the parameter is checked, so the player must already
            // be available even when the signal turns out to be unknown.
            INarrationReporter reporter = PlayerLocator.GetPlayer().NarrationReporter;
            string achievement = GetParameter(0);

            // Each case calls exactly one reporter method and then breaks.
            switch (achievement) {
                case PARAM_CARTHAGO_NOVA: reporter.OnCarthagoNova(); break;
                case PARAM_MASTER_SPY: reporter.OnMasterSpy(); break;
                case PARAM_CIVIC_HISP: reporter.OnModelCitizenHispania(); break;
                case PARAM_CIVIC_AFR: reporter.OnModelCitizenAfrica(); break;
                case PARAM_CIVIC_MAC: reporter.OnModelCitizenMacedonia(); break;

                case PARAM_SURVIVED: reporter.OnSurvived(); break;
                case PARAM_RACE_WINNER: reporter.OnWonFootRace(); break;
                case PARAM_ELITE_RACE_WINNER: reporter.OnWonFootRaceElite(); break;
                case PARAM_JAVELIN_WINNER: reporter.OnWonJavelinContest(); break;
                case PARAM_ELITE_JAVELIN_WINNER: reporter.OnWonJavelinContestElite(); break;
                case PARAM_SPARRING_WINNER: reporter.OnWonSparringDuel(); break;
                case PARAM_WRESTLE_WINNER: reporter.OnWonWrestling(); break;
                case PARAM_KILLED_GIANT: reporter.OnKilledGiant(); break;
                case PARAM_KILLED_CHILIARCH: reporter.OnKilledChiliarch(); break;

                case PARAM_SENATOR: reporter.OnSenator(); break;
                case PARAM_CONSUL: reporter.OnConsul(); break;
                // An unrecognized or missing signal name does not throw. It only logs a warning,
                // and the sequence continues.
                default: Debug.LogWarning("Input narration signal event not found for SignalEvt Sequencer Command"); break;
            }
            Stop();
        }
    }
}
