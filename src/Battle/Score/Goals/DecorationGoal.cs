/*
 * Asset pairing a credits threshold with the decoration it earns. ScoreMeter awards the goal with
 * the highest threshold not above the credits gathered. For example, 25 credits against goals of
 * 10, 20 and 30 picks 20.
 */
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Rlcs.Battle.Score.Goals {
    [CreateAssetMenu(fileName = "DecorationGoal", menuName = "Rlcs/Score/DecorationGoal")]
    public class DecorationGoal : ScriptableObject {
        [SerializeField]
        [Tooltip("The player has to reach this credits score in order to get the decoration")]
        private int creditsGoal;

        [SerializeField]
        [Tooltip("Decoration awarded for this score")]
        private Decoration decoration = null;

        public int CreditsGoal { get => creditsGoal;}
        public Decoration Decoration { get => decoration;}

        private void OnValidate() {
        }
    }
}
