/*
 * Shows or hides a CanvasGroup by changing alpha, raycast blocking and interactability together,
 * so a hidden group is invisible and also ignores clicks and input.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Utils {
    public static class CanvasGroupManipulator {
        public static void Show(CanvasGroup canvasGroup) {
            canvasGroup.alpha = 1;
            canvasGroup.blocksRaycasts = true;
            canvasGroup.interactable = true;
        }

        public static void Hide(CanvasGroup canvasGroup) {
            canvasGroup.alpha = 0;
            canvasGroup.blocksRaycasts = false;
            canvasGroup.interactable = false;
        }
    }
}
