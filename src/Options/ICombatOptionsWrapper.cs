/*
 * Holds combat options. It has a settable combat speed, with a change event that carries a float,
 * and on and off switches for the tutorial and for phalanx hints.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Options
{
    public interface ICombatOptionsWrapper
    {
        event EventHandler<float> CombatSpeedChanged;
        float CurrentCombatSpeed { get; set; }
        void DisableTutorial();
        void EnableTutorial();
        bool IsTutorialEnabled();
        bool IsPhalanxHintsEnabled();
        void EnablePhalanxHints();
        void DisablePhalanxHints();
    }
}
