/*
 * Builds a skill improvement message in two stages: the stored delegate maps the
 * SkillIncreaseMessage to a function of the localizer, and that function produces the final
 * string.
 */
using System;
using Vellezo.Rlcs.Characters.Training;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Exercise.MessageMakers
{
    public class SkillImprovementMessageMaker : IImprovementMessageMaker
    {
        private SkillIncreaseMessage increaseMessage;

        private Func<SkillIncreaseMessage, Func<ILocalizer, string>> maker;

        public SkillImprovementMessageMaker(SkillIncreaseMessage increaseMessage,
            Func<SkillIncreaseMessage, Func<ILocalizer, string>> maker)
        {
            this.increaseMessage = increaseMessage;
            this.maker = maker;
        }

        public string MakeMessage(ILocalizer translator)
        {
            // Both stages run on every call, so a change in the localizer's language shows up in
            // the next message.
            return maker(increaseMessage)(translator);
        }
    }
}
