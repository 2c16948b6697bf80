/*
 * Links the battle's score meter and board choice to the game persistence service. It registers on
 * Awake, unregisters on OnDestroy, and saves or restores both components' state together as one
 * SavedBattleData. GamePersistence must already be provided in the locator when this component
 * wakes.
 */
namespace Vellezo.Rlcs.Management.Persistence {
    using Vellezo.Rlcs.Battle;
    using Vellezo.Rlcs.Battle.Score;
    using Vellezo.Rlcs.Management.Persistence.Data;
    using UnityEngine;

    public class BattlePersistence : MonoBehaviour {
        [SerializeField]
        private ScoreMeter scoreMeter;
        [SerializeField]
        private BattleBoardChoice boardChoice;

        public void LoadData(SavedBattleData savedData) {
            this.scoreMeter.LoadData(savedData.ScoreMeter);
            this.boardChoice.LoadData(savedData.BattleBoardChoice);
        }

        public SavedBattleData GetSaveData() {
            return new SavedBattleData(this.scoreMeter.GetSaveData(), this.boardChoice.GetSaveData());
        }

        private void Awake() {
            GameManagementLocator.GamePersistence.RegisterBattlePersistence(this);
        }

        private void OnDestroy() {
            GameManagementLocator.GamePersistence.UnRegisterBattlePersistence();
        }

        private void OnValidate() {
        }
    }
}
