/*
 * Base contract for estimate widgets: set the title once, then push estimate values.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Texts
{
    public abstract class ActionEstimate : MonoBehaviour
    {
        public abstract void InitTitle(string title);
        public abstract void SetEstimate(float estimate);
    }
}
