/*
 * Removes its own game object on devices without touch support.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Options {
    public class InputTabDestroyer : MonoBehaviour {
        private void Awake() {
            if (Input.touchSupported)
                return;

            Destroy(gameObject);
        }
    }
}
