/*
 * Keeps the main camera's orthographic size proportional to screen height and recalculates it only
 * when the height changes.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.View
{
    public class MapCameraResize : MonoBehaviour
    {
        [SerializeField] private float scale;
        private Camera currentCamera;
        private int screenHeight;

        private void Awake()
        {
            currentCamera = Camera.main;
            screenHeight = Screen.height;
            RecalculateOrthograficSize();
        }
        
        private void Update()
        {
            //only recalculate sizes if the height different
            if (Screen.height != screenHeight)
            {
                screenHeight = Screen.height;
                RecalculateOrthograficSize();
            }
        }

        private void RecalculateOrthograficSize()
        {
            // Dividing by scale keeps a fixed pixel size per world unit: a height of 1080 with
            // scale 108 gives size 10, which shows 20 units vertically.
            currentCamera.orthographicSize = screenHeight / scale;
        }
    }
}
