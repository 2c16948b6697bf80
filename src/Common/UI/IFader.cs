/*
 * Fades toward a target alpha as a coroutine enumerator, or hides or shows instantly.
 */
using System.Collections;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IFader
    {
        IEnumerator Fade(float finalAlpha);
        void InstantHide();
        void InstantFullyVisible();
    }
}
