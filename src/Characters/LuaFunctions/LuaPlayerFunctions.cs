using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    /// <summary>
    /// Base of the components that give Lua functions about the player.
    /// </summary>
    public abstract class LuaPlayerFunctions : MonoBehaviour
    {
        protected IPlayer player;

        /// <summary>
        /// The player is read once, in Awake. A player provided later through PlayerLocator is not
        /// picked up here.
        /// </summary>
        private void Awake()
        {
            player = PlayerLocator.GetPlayer();
        }

        protected virtual void OnValidate()
        {
        }
    }
}
