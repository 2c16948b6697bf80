/*
 * Holds the main, success and failure message strings of an exercise as an inspector-edited asset
 * and exposes them read-only; the exercise handler passes each one through the localizer, so they
 * act as localization keys.
 */
using Vellezo.Rlcs.Dialogue;
using UnityEngine;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Lull.Exercise
{
    public abstract class ExerciseTextFeedback : ScriptableObject
    {
        [SerializeField, Tooltip("Message shown whenever the exercise is performed")]
        protected string mainMessage;

        [SerializeField, Tooltip("Message shown on successful attempts")]
        protected string successMessage;

        [SerializeField, Tooltip("Message shown on failed attempts")]
        protected string failureMessage;

        public string MainMessage => mainMessage;

        public string SuccessMessage => successMessage;

        public string FailureMessage => failureMessage;
    }
}
