/*
 * Switches the foraging view in and out when the game changes context. It registers itself with
 * the game context overseer, which can hide it and freeze movement or show it again. It also
 * deactivates the whole object while a combat runs, and destroys it when the player dies.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Foraging.Movement;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Utils;
using System;
using UnityEngine;
namespace Vellezo.Rlcs.Foraging
{
    public class ForagingMainController : MonoBehaviour, IGameContextController
    {
        [SerializeField]
        private CanvasGroup foragingCanvasGroup;

        [SerializeField]
        private ForagingMover mover;

        public void BackToContext()
        {
            CanvasGroupManipulator.Show(foragingCanvasGroup);
            mover.enabled = true;
        }

        public void StopContext()
        {
            CanvasGroupManipulator.Hide(foragingCanvasGroup);
            mover.enabled = false;
        }

        /// <summary>
        /// The combat handlers are added in Awake and removed in OnDestroy, not in OnEnable and
        /// OnDisable. That way the object stays subscribed while it is inactive, so Combat_Finished
        /// can switch it back on.
        /// </summary>
        private void Awake()
        {
            GameManagementLocator.GameContextOverseer.RegisterForagingController(this);

            Combat.Combat.Started += Combat_Started;
            Combat.Combat.Finished += Combat_Finished;
        }

        /// <summary>
        /// The player's Died event is subscribed in Start, after every Awake has run, and removed
        /// in OnDestroy.
        /// </summary>
        private void Start()
        {
            PlayerLocator.GetPlayer().Died += Player_Died;
        }

        private void OnDestroy()
        {
            GameManagementLocator.GameContextOverseer.UnregisterForagingController();

            Combat.Combat.Started -= Combat_Started;
            Combat.Combat.Finished -= Combat_Finished;
            PlayerLocator.GetPlayer().Died -= Player_Died;
        }

        private void Player_Died(object sender, EventArgs e)
        {
            Destroy(gameObject);
        }

        private void Combat_Finished(object sender, EventArgs e)
        {
            gameObject.SetActive(true);
        }

        /// <summary>
        /// SetActive(false) disables the canvas, the mover and every other component under this
        /// object until the combat finishes.
        /// </summary>
        private void Combat_Started(object sender, EventArgs e)
        {
            gameObject.SetActive(false);
        }

        private void OnValidate()
        {

        }
    }
}
