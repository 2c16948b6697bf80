using UnityEngine;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence
{
    /// <summary>
    /// Forwards load and save calls to the TurnRunner set in the inspector.
    /// </summary>
    public class LullPersistence : MonoBehaviour
    {
        [SerializeField]
        private TurnRunner turnRunner;

        /// <summary>
        /// External call to receive savedData, and pass it down to where it needs to go.
        /// </summary>
        /// <param name="savedData"></param>
        public void LoadData(SavedTurnRunner savedData)
        {
            // Throws NullReferenceException if turnRunner was not assigned.
            turnRunner.LoadData(savedData);
        }

        /// <summary>
        /// External call to allow interested parties to record current state
        /// </summary>
        /// <returns></returns>
        public SavedTurnRunner GetSaveData()
        {
            return turnRunner.GetSaveData();
        }

        #region unity
        private void Awake()
        {
            // Registers in Awake, so the registration exists before any Start runs.
            GameManagementLocator.GamePersistence.RegisterLullPersistence(this);
        }

        private void OnDestroy()
        {
            // Pairs with the registration in Awake. UnRegister takes no argument, so this
            // component is not passed in.
            GameManagementLocator.GamePersistence.UnRegisterLullPersistence();
        }

        private void OnValidate()
        {
        }
        #endregion
    }
}
