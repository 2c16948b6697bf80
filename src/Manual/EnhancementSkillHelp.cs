using UnityEngine;

using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;

namespace Vellezo.Rlcs.Manual
{
    public class EnhancementSkillHelp : MonoBehaviour
    {
        [SerializeField] string swordMessageLocKey = default;
        [SerializeField] string shieldMessageLocKey = default;
        [SerializeField] string enhancedValPlaceholder = default;
        [SerializeField] string baseValPlaceholder = default;

        [Space(10)]
        [SerializeField] SkillsData playerInitialSkills = default;
        [SerializeField] SkillsEnhancementData enhancementData = default;
        [SerializeField]NoticeEmbellisher valueEmbellisher = default;

        public void ShowNatSwordsmanHelp()
        {
            ShowHelp(swordMessageLocKey, playerInitialSkills.ShortSword, enhancementData.NaturalSwordsman.Bonus + playerInitialSkills.ShortSword);
        }

        public void ShowShieldMasterHelp()
        {
            ShowHelp(shieldMessageLocKey, playerInitialSkills.Shield, enhancementData.ShieldMaster.Bonus + playerInitialSkills.Shield);
        }

        private void ShowHelp(string messageLocKey, int baseVal, int enhancedVal)
        {
            ILocalizer translator = TranslationLocator.Translator;

            string message = translator.LocalizeKey(messageLocKey);
            string enhancedValStr = valueEmbellisher.DecorateText(enhancedVal.ToString());
            message = translator.SetParam(message, enhancedValPlaceholder, enhancedValStr);
            string baseValStr = valueEmbellisher.DecorateText(baseVal.ToString());
            message = translator.SetParam(message, baseValPlaceholder, baseValStr);

            AlertDispatcher.Dispatch(message);
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
