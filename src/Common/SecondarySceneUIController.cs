using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Management;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    /// <summary>
    /// Scene UI opened and closed by the player. Since it can be closed by the player, it's called secondary UI. Not to be mistaken with Context, which actually doesn't have 
    /// anything to do with the player.
    /// 
    /// Deals with basic stuff. Can be injected code by subclassing and overriding. Keep in mind the order of calling is Awake, Start, also serializing and setting stuff
    /// </summary>
    public class SecondarySceneUIController : MonoBehaviour, IGameContextController
    {
        public void StopContext()
        {
            // Only deactivates when the object is active, so repeated calls have no further
            // effect.
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }

        public void BackToContext()
        {
            // Saves only on a real reactivation. A call while the object is already active neither
            // toggles nor saves.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                GameManagementLocator.GamePersistence.Save();
            }
        }


        #region Awake And OnDestroy
        private void Awake()
        {
            GameManagementLocator.GameContextOverseer.RegisterSecondaryUIController(this); //Comes here to avoid race conditions and double calls.
        }

        private void Start()
        {
            // Subscribed in Start rather than Awake so it happens after every object's Awake.
            PlayerLocator.GetPlayer().Died += Player_Died;
        }

        private void OnDestroy()
        {
            GameManagementLocator.GameContextOverseer.UnregisterSecondaryUIController();
            PlayerLocator.GetPlayer().Died -= Player_Died;
        }

        private void Player_Died(object sender, EventArgs e)
        {
            // Dying destroys this UI, and OnDestroy then unregisters it and unsubscribes from the
            // player.
            Destroy(gameObject); //Adios
        }
        #endregion
    }
}
