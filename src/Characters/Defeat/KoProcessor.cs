/*
 * Listens for its fighter's Ko event. Only when the knockout is a kill does it apply the
 * deathAlterations gain to the player found through PlayerLocator, and it does not check who
 * delivered the blow.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Fighters;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Defeat
{
    /// <summary>
    /// Processes a defeated enemy's defeat.
    /// </summary>
    [RequireComponent(typeof(IFighter))]
    public class KoProcessor : MonoBehaviour
    {
        [Tooltip("Player values alteration when this character dies")]
        [SerializeField] private PlayerGain deathAlterations;

        private IFighter fighter;

        private void Awake()
        {
            // The subscription happens in Awake, so the required IFighter component must already
            // be on the object by then.
            fighter = GetComponent<IFighter>();
            fighter.Ko += Fighter_Ko;
        }

        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            if (e.IsKilled)
            {
                PlayerGainApplier.Apply(PlayerLocator.GetPlayer(), deathAlterations);
            }
        }
        
        private void OnValidate()
        {
        }
    }
}
