/*
 * Keeps a canvas scaler's reference pixels per unit inversely proportional to the canvas scale
 * factor. It recomputes the value in Start and again each LateUpdate in which the factor has
 * changed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    public class CanvasScaleAdjuster : MonoBehaviour
    {
        [SerializeField, Tooltip("The adjustement will be applied to this canvas")]
        private Canvas canvas = default;
        [SerializeField, Tooltip("The canvas scaler for the canvas to adjust")]
        private CanvasScaler scaler = default;

        private float initialReferencePPU;
        private float lastScaleFactor;

        #region Setup
        private void Awake()
        {
            // Captured before any refresh, because refreshing overwrites referencePixelsPerUnit
            // and the original value would otherwise be lost.
            initialReferencePPU = scaler.referencePixelsPerUnit;
        }
        private void Start()
        {
            RefreshReferencePPU();
        }

        private void LateUpdate()
        {

            if (lastScaleFactor != canvas.scaleFactor)
            {
                RefreshReferencePPU();
            }
        }

        private void RefreshReferencePPU()
        {
            lastScaleFactor = canvas.scaleFactor;
            // For example, an initial 100 with a scale factor of 2 gives 50.
            scaler.referencePixelsPerUnit = initialReferencePPU / canvas.scaleFactor;
        }
        #endregion

        #region Enforce Values
        private void OnValidate()
        {
        }
        #endregion
    }
}
