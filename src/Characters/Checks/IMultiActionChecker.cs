/*
 * Rolls whether a character gains an extra action or misses one, and builds a localized message
 * naming the performer for each result.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Characters.Checks {
    public interface IMultiActionChecker {
        bool AttemptMultiAction(ICharacter character, IRandom random);
        bool MissesAction(ICharacter character, IRandom random, bool inMultiAction);
        string GetLocalizedSuccessfulMessage(string performerName, ILocalizer translator);
        string GetLocalizedMissedMessage(string performerName, ILocalizer translator);
    }
}
