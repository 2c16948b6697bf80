/*
 * Describes one award as a ScriptableObject with an icon, id, title key, reason and score value.
 * Equality and hashing use only DecorationId, so a dictionary keyed by Decoration treats different
 * asset instances with the same id as one key. The title is localized on request through an
 * ILocalizer.
 */
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations
{
    [CreateAssetMenu(fileName = "Decoration", menuName = "Rlcs/Decoration")]
    public class Decoration : ScriptableObject, System.IEquatable<Decoration>
    {
        [SerializeField, Tooltip("The graphic representation of this decoration")]
        private Sprite icon;
        [SerializeField, Tooltip("Decoration identifier")]
        private string decorationId;
        [SerializeField, Tooltip("The name of the decoration")]
        private string decorationTitle;
        [SerializeField, Tooltip("Reason for the decoration")]
        private string reason;
        [SerializeField, Tooltip("Value in terms of score of this decoration. The higher the value, the most important the decoration")]
        private int value;

        public Sprite Icon => icon;

        public string DecorationTitle => decorationTitle;

        public string Reason => reason;

        public int Value => value;

        public string DecorationId => decorationId;

        public bool Equals(Decoration other)
        {
            // Unity's overloaded == also treats a destroyed asset as null here.
            if(other == null)
            {
                return false;
            }

            if(DecorationId == other.DecorationId)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Must agree with Equals, so it hashes only the id; a null DecorationId makes this
            // throw.
            return DecorationId.GetHashCode();
        }

        public string GetLocalizedTitle(ILocalizer translator)
        {
            // Only the title is localized here; Reason is returned as the raw stored string.
            return translator.LocalizeKey(decorationTitle);
        }

        private void OnValidate()
        {
        }
    }
}
