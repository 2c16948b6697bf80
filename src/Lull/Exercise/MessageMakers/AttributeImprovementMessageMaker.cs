/*
 * Builds an attribute improvement message in two stages: the stored delegate turns the
 * AttributeIncreaseMessage into a text function, which is then called with the localizer given to
 * MakeMessage.
 */
using System;
using Vellezo.Rlcs.Characters.Workout;
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Lull.Exercise.MessageMakers
{
    public class AttributeImprovementMessageMaker : IImprovementMessageMaker
    {
        private AttributeIncreaseMessage increaseMessage;

        private Func<AttributeIncreaseMessage, Func<ILocalizer, string>> maker;

        public AttributeImprovementMessageMaker(AttributeIncreaseMessage increaseMessage,
            Func<AttributeIncreaseMessage, Func<ILocalizer, string>> maker)
        {
            this.increaseMessage = increaseMessage;
            this.maker = maker;
        }

        public string MakeMessage(ILocalizer translator)
        {
            // The delegate runs anew on each call, so no text is cached between messages.
            return maker(increaseMessage)(translator);
        }
    }
}
