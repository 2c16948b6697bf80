/*
 * A ScriptableObject asset holding one sprite and one horizontal position for each way a game can
 * end: fallen, retired and winner. The values are serialized for the inspector and exposed only
 * through read-only properties, so code can read them but not change them.
 */
using UnityEngine;

namespace Vellezo.Rlcs.HallOfFame.UI
{
    public class HallfOfFameEntryIconContainer : ScriptableObject
    {
        [Tooltip("This sprite will be used as icon for a character who is dead.")]
        [SerializeField]
        private Sprite fallenIcon;
        [Tooltip("X positioning for the icon. ")]
        [SerializeField]
        private float fallenIconXPosition;

        [Space(10)]
        [Tooltip("This sprite will be used as icon for a character who has retired.")]
        [SerializeField]
        private Sprite retiredIcon;
        [Tooltip("X positioning for the icon.")]
        [SerializeField]
        private float retiredIconXPosition;

        [Space(10)]
        [Tooltip("This sprite will be used as icon for a character who has won the game.")]
        [SerializeField]
        private Sprite winnerIcon;
        [Tooltip("X positioning for the icon.")]
        [SerializeField]
        private float winnerIconXPosition;
        /// <summary>
        /// Read-only pass-throughs of the serialized fields. Choosing which pair to use for an
        /// outcome is left to the caller.
        /// </summary>
        public Sprite FallenIcon { get => fallenIcon; }
        public float FallenIconXPosition { get => fallenIconXPosition; }
        public Sprite RetiredIcon { get => retiredIcon; }
        public float RetiredIconXPosition { get => retiredIconXPosition; }
        public Sprite WinnerIcon { get => winnerIcon; }
        public float WinnerIconXPosition { get => winnerIconXPosition; }

        private void OnValidate()
        {
            
        }
    }
}
