/*
 * Button that switches every associated action button between its body part's localized name and
 * its emphasized damage multiplier. The display delegate itself records the current mode: Awake
 * sets it to names and each click flips it. InitAssociation must supply the map from body part to
 * button before the first click.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Common.Textual;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace Vellezo.Rlcs.Combat.UI.Buttons
{
    [RequireComponent(typeof(Button))]
    public class ToggleDamageButton : MonoBehaviour, ISubChoiceButton
    {
        [SerializeField]
        private EmphasizedTextBuilder damageTextBuilder;


        private Dictionary<BodyPartType, ActionButton> bpButtonAssociation;
        private ILocalizer translator;
        private Button btnToggle;
        private Func<BodyPartType, string> bpDisplay;


        public void InitAssociation(Dictionary<BodyPartType, ActionButton> bpButtonAssociation)
        {
            this.bpButtonAssociation = bpButtonAssociation;
        }


        public void Remove()
        {
            Destroy(gameObject);
        }


        private void Awake()
        {
            btnToggle = GetComponent<Button>();
            btnToggle.onClick.AddListener(Toggle);

            translator = TranslationLocator.Translator;
            bpDisplay = MakeNameString;
        }


        private void OnValidate()
        {
        }


        private void Toggle()
        {
            // Delegate equality holds while the field points at this instance's MakeNameString, so
            // the comparison tells which mode is active.
            if (bpDisplay == MakeNameString)
            {
                bpDisplay = MakeDamageString;
            }
            else
            {
                bpDisplay = MakeNameString;
            }

            foreach (var pair in bpButtonAssociation)
            {
                // Labels go through ActionButton.SetLabel, so long names or values are cut to that
                // button's label length.
                pair.Value.SetLabel(bpDisplay.Invoke(pair.Key));
            }

        }


        private string MakeDamageString(BodyPartType bp)
        {
            return damageTextBuilder.EmphasizeText(ReadableValue.ReadableGenericVal(bp.DamageMultiplier));
        }


        private string MakeNameString(BodyPartType bp)
        {
            return bp.GetLocalizedBodyPartName(translator);
        }
    }
}
