/*
 * Declares one step that builds a preview for an action aim, using a function that turns an action
 * command into a UnityAction, and a localizer for text.
 */
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IPreviewMaker
    {
        void MakePreview(ActionAim aim, Func<IActionCommand, UnityAction> ActionMakerFunc, ILocalizer translator);
    }
}
