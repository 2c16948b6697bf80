/*
 * Quickness difficulties for a second action and for missing one, plus a difficulty decrease
 * value.
 */
namespace Vellezo.Rlcs.Characters.Anatomy {
    public interface IMultiActionSetup {
        int QuicknessSecondDifficulty { get; }
        int QuicknessMissActionDifficulty { get; }

        int LessenedDifficultyDecrease { get; }
    }
}
