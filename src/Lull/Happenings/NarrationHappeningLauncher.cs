/*
 * Adapts a Narration to IHappeningLauncher: the constructor stores it, and each Launch call starts
 * that narration again.
 */
using Vellezo.Rlcs.Dialogue;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Happenings
{
    public class NarrationHappeningLauncher : IHappeningLauncher
    {
        private Narration conversationStarter;

        public NarrationHappeningLauncher(Narration conversationStarter)
        {
            this.conversationStarter = conversationStarter;
        }

        public void Launch()
        {
            conversationStarter.StartNarration();
        }
    }
}
