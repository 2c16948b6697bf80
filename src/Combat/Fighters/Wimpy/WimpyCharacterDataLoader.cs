/*
 * Returns the ICharacter component found on the same GameObject, looking it up again on each call.
 */
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Wimpy
{
    [RequireComponent(typeof(ICharacter))]
    public class WimpyCharacterDataLoader : MonoBehaviour
    {
        public ICharacter GetCharacter() { return GetComponent<ICharacter>(); }
    }
}
