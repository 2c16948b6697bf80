/*
 * Generic event data holding two values of one type, the allotted change and the effective change.
 * Both are fixed by the constructor.
 */
using System;

namespace Vellezo.Rlcs.Characters.Events
{
    public class ValueChangeEventArgs<T> : EventArgs
    {
        public ValueChangeEventArgs(T allottedChange, T effectiveChange) 
        {
            AllottedChange = allottedChange;
            EffectiveChange = effectiveChange;
        }

        public T AllottedChange { get; private set; }
        public T EffectiveChange { get; private set; }
    }
}
