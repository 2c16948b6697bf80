/*
 * Shows the estimate as a single line on the required Text component: the title, a colon, then the
 * value made readable as a percentage.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Texts
{
    [RequireComponent(typeof(Text))]
    public class ActionTextEstimate : ActionEstimate
    {
        private Text txtEstimate;

        private string title;
        private string templateText;

        public override void InitTitle(string title)
        {
            // Builds a format string such as "Hit:{0}". SetEstimate must not run before this,
            // because string.Format throws on a null format string.
            templateText = title + ":" + "{0}";
        }

        public override void SetEstimate(float estimate)
        {
            txtEstimate.text = string.Format(templateText, ReadableValue.ReadablePercentage(estimate));
        }

        private void Awake()
        {
            // RequireComponent guarantees a Text on this object, so the cached reference is set
            // before any SetEstimate call that follows Awake.
            txtEstimate = GetComponent<Text>();
        }
    }
}
