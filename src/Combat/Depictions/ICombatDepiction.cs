/*
 * Declares a fighter's visual depiction of combat events, with one call per outcome of an attack,
 * feint, knockdown, throw, recover or no action. Started, peak and finished animation events let
 * listeners follow each depiction's progress. Combat options come in through a wrapper, and the
 * outcome calls carry flags such as an armor hit, a critical throw, a resisted knockdown or a
 * failed approach.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Options;
using System;

namespace Vellezo.Rlcs.Combat.Depictions
{
    public interface ICombatDepiction
    {
        event EventHandler<CombatDepictionEventArgs> AnimationStarted;
        event EventHandler AnimationPeak;
        event EventHandler<CombatDepictionEventArgs> AnimationFinished;

        void SetCombatOptions(ICombatOptionsWrapper combatOptionsWrapper);

        void AttackSuccessful(bool hitArmor);
        void AttackFailed();
        void DefendAttack();

        void Feint();
        void DefendFeint();

        void KnockdownSuccessful();
        void KnockdownFailed(bool resisted);
        void DefendKnockDown();

        /// <summary>
        /// Carries both the armor-hit and critical flags, so one call covers every successful-throw
        /// variant.
        /// </summary>
        void ThrowSuccessful(bool hitArmor, bool critical);
        void ThrowAttackShieldLost();
        void ThrowDefendShieldLost();
        void ThrowFailed(bool approachFailed);

        void Recover();

        void NoAction();
    }
}
