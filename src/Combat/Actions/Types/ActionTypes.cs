using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types {
    /// <summary>
    /// Scriptable object with a list of all combat actions available in the game.
    /// </summary>
    [CreateAssetMenu(fileName = "ActionTypes", menuName = "Rlcs/Combat/ActionTypes/List")]
    public class ActionTypes : ScriptableObject {
        /// <summary>
        /// Actions returns this very list, so changes made through it alter the asset's data.
        /// </summary>
        [SerializeField]
        private List<ActionType> actions;
        /// <summary>
        /// Collection of action types for the game.
        /// </summary>
        public List<ActionType> Actions => actions;
    }
}
