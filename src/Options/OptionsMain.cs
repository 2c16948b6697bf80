/*
 * An empty component with no fields or behaviour of its own.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Options {
    public class OptionsMain : MonoBehaviour {

    }
}
