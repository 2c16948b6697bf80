/*
 * Scene component that starts combats one at a time. Awake bundles its inspector references into a
 * CombatInvariant and subscribes to the static Combat.Finished event. MakeCombat refuses to start
 * while a combat is flagged as running; otherwise it starts the combat music and returns a new
 * Combat. The Finished handler clears the flag and stops the music.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Looting;
using Vellezo.Rlcs.Combat.PreliminaryLosses;
using Vellezo.Rlcs.Combat.Rotation;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Audio;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat
{
    public class CombatMaker : MonoBehaviour
    {
        [SerializeField] private CombatUI combatUI = null;
        [SerializeField] private PlayerCharacter player = null;
        [SerializeField] private MainCombatSettings mainSettings = null;
        [SerializeField] private LootProcessor lootProcessor = null;
        [SerializeField] private MultiActionChecker multiActionChecker = null;
        [SerializeField] private FirstThrowPerformerFactory firstThrowPerformerFactory = null;
        [SerializeField] private FirstThrowConsequenceApplierFactory firstThrowConsequenceApplierFactory = null;
        [SerializeField] private RotationsPastApplierFactory rotationsPastApplierFactory = null;

        [Header("Music")]
        [SerializeField] private AudioClip combatMusic = null;
        
        
        
        private CombatInvariant invariant;
        
        private bool ongoingCombat;
        

        /// <summary>
        /// Depends on Awake having built the invariant. The flag is set before the Combat is
        /// constructed, and after that only Combat_Finished clears it. A second call before then
        /// throws InvalidOperationException.
        /// </summary>
        public Combat MakeCombat(CombatContext context)
        {
            if (ongoingCombat)
            {
                throw new InvalidOperationException("A combat is already running, you can't start another one");
            }
            
            ongoingCombat = true;
            AudioPlayerLocator.MusicPlayer.Play(combatMusic);
            return new Combat(context, invariant);
        }

        private void Awake()
        {
            invariant = new CombatInvariant(combatUI, player, mainSettings, lootProcessor, multiActionChecker,
                    firstThrowPerformerFactory, firstThrowConsequenceApplierFactory, rotationsPastApplierFactory);

            ongoingCombat = false;
            
            // Finished is static, so this handler runs when any Combat ends, not only the ones
            // this component created.
            Combat.Finished += Combat_Finished;
        }

        private void Combat_Finished(object sender, EventArgs e)
        {
            ongoingCombat = false;
            AudioPlayerLocator.MusicPlayer.Stop(combatMusic);
        }

        private void OnValidate()
        {
            
        }

    }
}
