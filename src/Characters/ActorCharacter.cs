/*
 * Empty marker component whose RequireComponent attributes make Unity keep a character, fighter,
 * action handler and combat depiction on the same object.
 */
using Vellezo.Rlcs.Combat.ActionHandlers;
using Vellezo.Rlcs.Combat.Depictions;
using Vellezo.Rlcs.Combat.Fighters;
using UnityEngine;

namespace Vellezo.Rlcs.Characters
{
    [RequireComponent(typeof(ICharacter))]
    [RequireComponent(typeof(IFighter))]
    [RequireComponent(typeof(IActionHandler))]
    [RequireComponent(typeof(ICombatDepiction))]
    public class ActorCharacter : MonoBehaviour
    {
    }
}
