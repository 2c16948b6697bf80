/*
 * Entry point of a lull prefab instance: it takes one ILullInitData and hands each piece to the
 * component that uses it. The turn runner gets the length data and the happening and incident
 * selectors, the shop gets its generator, the move-on button gets the next scene name, the extra
 * patrol duty gets its narrations and chance, and the title gets the part number.
 */
using Vellezo.Rlcs.Lull.Misc;
using Vellezo.Rlcs.Lull.Shop;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Lull.UI;

using UnityEngine;
namespace Vellezo.Rlcs.Lull
{
    public class LullInitGateway : MonoBehaviour
    {
        [SerializeField] private TurnRunner turnRunner;
        [SerializeField] private ShopHandler shopHandler;

        [SerializeField] private MoveOnButton moveOnButton;
        [SerializeField] private ExtraDuty extraPatrolDuty;
        [SerializeField,
         Tooltip("Component containing the title displayed for this Lull phase")]
        private LullPartTitle lullPartTitle;
        /// <summary>
        /// Called by LullFactory right after instantiation. Every serialized reference must be
        /// assigned, because each one is used without a null check.
        /// </summary>
        public void InitConfigurableData(ILullInitData initData)
        {
            turnRunner.InitTurnRunner(initData.TurnInitLengthData,
                                    initData.RandomHappeningSelector,
                                    initData.ForagingHappeningSelector,
                                    initData.TraitBasedHappeningSelector,
                                    initData.OpinionIncidentSelector);
            shopHandler.InitShop(initData.ShopGenerator);
            moveOnButton.InitMoveOnButton(initData.NextBattleInterludeScene);
            extraPatrolDuty
                .InitNarrations(initData.ExtraPatrolInitData.Narrations,
                                initData.ExtraPatrolInitData.NarrationChance);
            lullPartTitle.InitPartNumber(initData.LullPartNumber);
        }

        private void OnValidate()
        {

        }
    }
}
