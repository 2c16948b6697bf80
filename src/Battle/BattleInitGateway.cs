/*
 * Spreads one battle's init data over the parts of the battle prefab. The board choice gets the
 * hub narration and next lull scene, and the score meter gets the skill prize and goals. The title
 * text is localized from a key, and the Lua helper receives the board. The equipment lock
 * controller gets a chooser built from the battle phases in which equipment can be changed.
 */
using Vellezo.Rlcs.Battle.Equipment;
using Vellezo.Rlcs.Characters.LuaFunctions;
using UnityEngine;
using Vellezo.Rlcs.Inventory.UI;

namespace Vellezo.Rlcs.Battle
{
    public class BattleInitGateway : MonoBehaviour
    {
        [SerializeField] private BattleBoardChoice boardChoice;
        [SerializeField] private Score.ScoreMeter scoreMeter;
        [SerializeField][Tooltip("The controller used to regulate the lock/unlock equipment change during battles")]
        private LockEquipmentController lockEqController;
        [SerializeField][Tooltip("LocalizeUI attached to the title text of this battle")]
        private PixelCrushers.LocalizeUI titleLocalizeUI;
        
        public void InitConfigurableData(IBattleInitData initData, LuaBattleHelper luaBattlePhase)
        {
            boardChoice.InitBoardChoice(initData.BattleHub, initData.NextLull);
            scoreMeter.InitScoreMeter(initData.BattleSkillPrize, initData.SkillBonusGoal, initData.DecorationGoals);
            // The localization key is set first and the text is then refreshed, so the title
            // appears translated right away.
            titleLocalizeUI.SetFieldName(initData.BattleTitleLocKey);
            titleLocalizeUI.UpdateText();
            luaBattlePhase.InitBoard(boardChoice);

            // The chooser is built from the list of phase numbers in which equipment changes are
            // unlocked.
            IEqLockChooser eqLockChooser = new BattlePhaseEqLockChooser(initData.EqUnlockedBattlePhases);
            lockEqController.InitEqLockChooser(eqLockChooser);
        }
        
        private void OnValidate()
        {
        }
    }

}
