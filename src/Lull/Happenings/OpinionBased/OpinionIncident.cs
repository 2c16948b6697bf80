using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.OpinionBased
{
    /// <summary>
    /// Models random happenings that depend on the opinion that the player's character has earned so far, or the
    /// opinion that her characters values. These incidents are themed around a conversation the characters have,
    /// etc.
    /// </summary>
    public abstract class OpinionIncident : ScriptableObject
    {
        [SerializeField] protected string text;

        protected abstract IEnumerable<string> TriggerPrimitive(IPlayer player, IRandom random, ILocalizer translator);

        /// <summary>
        /// The localized intro text always comes first, followed by the subclass lines. The
        /// subclass applies its effects while producing those lines.
        /// </summary>
        public IEnumerable<string> Trigger(IPlayer player, IRandom random, ILocalizer translator)
        {
            var fullText = new List<string>();
            fullText.Add(translator.LocalizeKey(text));
            fullText.AddRange(TriggerPrimitive(player, random, translator));

            return fullText;
        }

        /// <summary>
        /// Virtual so that subclasses can override it and still chain to base.
        /// </summary>
        protected virtual void OnValidate()
        {
        }
    }
}
