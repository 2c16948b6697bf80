/*
 * Handles a shop close request by closing the trade before the caller's action runs. It asks for
 * confirmation first when the shop still has items and this confirm has not been stopped.
 */
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Common.RequestHandlers;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Lull.Shop
{
    public class ShopCloseRequestHandler : IActionRequestHandler
    {
        #region Dependencies
        private ShopHandler shopHandler;
        private ModalConfirmFactory modalConfirmFactory;
        private ConfirmData confirmData;
        #endregion

        public ShopCloseRequestHandler(ShopHandler shopHandler, ModalConfirmFactory modalConfirmFactory,
            ConfirmData confirmData)
        {
            this.shopHandler = shopHandler;
            this.modalConfirmFactory = modalConfirmFactory;
            this.confirmData = confirmData;
        }

        public void Handle(UnityAction action)
        {
            // Only the confirm's OK action closes the trade here; no other confirm callback is
            // set.
            if (shopHandler.HasItems && !modalConfirmFactory.IsConfirmStopped(confirmData))
            {
                ConfirmInitializer confirmInitializer = new(confirmData)
                {
                    OkAction = new UnityAction(() => PerformCloseAction(action))
                };
                modalConfirmFactory.MakeModalConfirm(confirmInitializer);
            }
            else
            {
                PerformCloseAction(action);
            }
        }

        private void PerformCloseAction(UnityAction action)
        {
            // The trade is closed before the passed action is invoked, both after a confirm and on
            // the direct path.
            shopHandler.CloseCurrentTrade();
            action.Invoke();
        }
    }
}
