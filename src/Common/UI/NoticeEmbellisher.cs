/*
 * Asset holding a single color, used to wrap notice texts in a rich-text color tag through the
 * RichTextEncloseColorTag extension.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Common.UI
{
    public class NoticeEmbellisher : ScriptableObject
    {
        [SerializeField, Tooltip("All notices (i.e. improvement on skills, changes in stats, etc.) on output texts will use this color")]
        private Color noticeColor = default;

        public string DecorateText(string text)
        {
            return text.RichTextEncloseColorTag(noticeColor);
        }
    }
}
