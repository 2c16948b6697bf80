/*
 * Builds the player's three opinions with configured names and zero scores, then sets starting
 * scores from the player's attributes; only the comrades score depends on an attribute.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Management.Alerts;

namespace Vellezo.Rlcs.Characters.Relationships
{
    [CreateAssetMenu(fileName = "OpinionInitializer", menuName = "Rlcs/Single/Character/Opinions/Initializer")]
    public class OpinionsInitializer : ScriptableObject
    {
        [Header("Names")]
        [SerializeField] string comradesName;
        [SerializeField] string centurionName;
        [SerializeField] string tribunesName;
        [SerializeField] string proconsulName;
        [SerializeField] string consulName;

        [SerializeField] CharacterLimitsSettings characterLimits;

        [SerializeField][Tooltip("Coefficient to initialize comrades opinion based on charisma")]
        float chaComradesOpCoefficient;

        public string ComradesName { get => comradesName; }
        public string CenturionName { get => centurionName; }
        public string TribunesName { get => tribunesName; }
        public string ProconsulName { get => proconsulName; }
        public string ConsulName { get => consulName; }

        public Opinions MakeOpinions()
        {
            // Superior is named from CenturionName and commander from ProconsulName; the tribunes
            // and consul names are only exposed through properties.
            var comrades = new Opinion(ComradesName, 0);
            var superior = new Opinion(CenturionName, 0);
            var commander = new Opinion(ProconsulName, 0);

            return new Opinions(comrades, superior, commander);
        }

        /// <summary>
        /// Overwrites existing scores, so it can be run again on an already built Opinions.
        /// </summary>
        public void InitOpinions(Opinions currentOp, IAttributeSet playerAttrs)
        {
            currentOp.Comrades.Score = InitScoreComrades(playerAttrs);
            currentOp.Superior.Score = InitScoreSuperior(playerAttrs);
            currentOp.Commander.Score = InitScoreCommander(playerAttrs);
        }


        private int InitScoreComrades(IAttributeSet playerAttrs)
        {
            // Charisma above the average gives a positive score and below it a negative one:
            // Charisma 14, average 10 and coefficient 2.5 give 10. Mathf.RoundToInt sends halves
            // to the even integer, so 2.5 becomes 2.
            return Mathf.RoundToInt((playerAttrs.Charisma - characterLimits.AverageValue) * chaComradesOpCoefficient);
        }

        private int InitScoreSuperior(IAttributeSet playerAttrs)
        {
            return 0;
        }

        private int InitScoreCommander(IAttributeSet playerAttrs)
        {
            return 0;
        }

        private void OnValidate()
        {
        }
    }
}
