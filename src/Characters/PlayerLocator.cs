/*
 * Static holder for the current player: ProvidePlayer replaces it and raises PlayerChanged with
 * null sender and arguments, and GetPlayer returns null until a player is provided.
 */
using Vellezo.Rlcs.Battle.Score;
using Vellezo.Rlcs.Characters.Workout;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Happenings;
using System;

namespace Vellezo.Rlcs.Characters
{
    public static class PlayerLocator
    {
        private static IPlayer currentPlayer;

        public static event EventHandler PlayerChanged;

        public static IPlayer GetPlayer()
        {
            return currentPlayer;
        }

        public static void ProvidePlayer(IPlayer player)
        {
            currentPlayer = player;
            PlayerChanged?.Invoke(null, null);
        }


    }
}
