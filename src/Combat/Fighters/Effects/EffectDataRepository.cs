/*
 * Holds the list of effect assets and, on enable, indexes them by effect type, so GetEffect is a
 * dictionary lookup instead of an array scan.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Effects
{
    /// <summary>
    /// ~ A Flyweight that stores all effect data, so as to avoid duplication of effect data in <see cref="EffectTracker"/>s
    /// </summary>
    public class EffectDataRepository : ScriptableObject
    {
        [SerializeField] private EffectData[] effects;

        /// <summary>
        /// Built in OnEnable. When two assets share a type, the first one in the array is kept and
        /// later ones are skipped.
        /// </summary>
        private Dictionary<EffectType, EffectData> fastSearchEffects;

        /// <summary>
        /// Exposes the serialized array itself, including any duplicates the index skipped.
        /// </summary>
        public EffectData[] Icons { get { return effects; } }
    
        public EffectData GetEffect(EffectType effect)
        {
            // For a type with no asset, TryGetValue leaves data at null, so callers receive null.
            fastSearchEffects.TryGetValue(effect, out EffectData data);
            return data;
        }

        private void OnEnable()
        {
            fastSearchEffects = new Dictionary<EffectType, EffectData>();
            foreach(EffectData data in effects)
            {
                if(!fastSearchEffects.ContainsKey(data.EffectType))
                {
                    fastSearchEffects.Add(data.EffectType, data);
                }
            }
        }

        private void OnValidate()
        {
            
        }
    }
}
