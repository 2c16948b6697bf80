/*
 * Event data carrying the newly reached Rank, which is set once in the constructor.
 */
using Vellezo.Rlcs.Characters.Ranks;
using System;

namespace Vellezo.Rlcs.Characters.Events
{
    public class RankEventArgs : EventArgs
    {
        public RankEventArgs(Rank newRank)
        {
            NewRank = newRank;
        }

        public Rank NewRank { get; private set; }
    }
}
