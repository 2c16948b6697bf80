using System;
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.View
{
    [RequireComponent(typeof(IMapCameraPan))]
    public class MapCameraFollow : MonoBehaviour
    {
        [SerializeField] private float followSpeed; //seconds
        [SerializeField, Tooltip("When the square distance from the followed object is equal or smaller than this value, the camera won't follow")]
        private float tolerance;
        [SerializeField, Tooltip("Target to follow")]
        private Transform followed;
        
        private IMapCameraPan cameraPan;
        private Camera currentCam;
        private bool following;
        /// <summary>
        /// Unrounded follow position. SmoothDamp works on this instead of the pixel-rounded camera
        /// position, so rounding never feeds back into the motion.
        /// </summary>
        private Vector2 follower;
        private Vector2 followCurrentVelocity;

        private void Awake()
        {
            currentCam = Camera.main;
            // Centres the camera on the origin, keeping its depth.
            currentCam.transform.position = new Vector3(0f, 0f,currentCam.transform.position.z);
            following = true;
            followCurrentVelocity = Vector2.zero;
            cameraPan = GetComponent<IMapCameraPan>();
        }

        private void OnEnable()
        {
            cameraPan.StartPanning += CameraPan_StartPanning;
            cameraPan.StopPanning += CameraPan_StopPanning;
            // Re-synced on enable and after panning, so following resumes from where the camera is
            // instead of jumping back.
            follower = currentCam.transform.position;
        }

        private void OnDisable()
        {
            cameraPan.StartPanning -= CameraPan_StartPanning;
            cameraPan.StopPanning -= CameraPan_StopPanning;
        }

        private void CameraPan_StopPanning(object sender, EventArgs eventArgs)
        {
            follower = currentCam.transform.position;
            following = true;
        }

        private void CameraPan_StartPanning(object sender, EventArgs e)
        {
            following = false;
        }


        private void LateUpdate()
        {
            if (following && Time.timeScale > 0 /*necessary to make the map not follow the player character while the game is paused*/)
            {
                Vector2 target = followed.position;
                // tolerance is compared with the squared distance: tolerance 4 stops following
                // within 2 units.
                if (Vector2.SqrMagnitude(follower - target) <= tolerance)
                {
                    if (followCurrentVelocity != Vector2.zero)
                    {
                        followCurrentVelocity = Vector2.zero;
                    } //when it is near enough to the target and the velocity got up from accumulation, then set it back to zero
                    
                    return;
                }

                
                // followSpeed is SmoothDamp's smooth time in seconds, roughly how long catching up
                // takes; max speed is unlimited.
                follower = Vector2.SmoothDamp(follower, target, ref followCurrentVelocity, followSpeed, Mathf.Infinity,
                    Time.deltaTime);
                //vai acumulando velocidade e indo em direção ao alvo aos poucos. o último parâmetro é o delta da uma atualizacao pra outra 
                
                Vector2 pixelPerfectValue = new Vector2(
                    RoundToNearestPixel(follower.x, currentCam),
                    RoundToNearestPixel(follower.y, currentCam)
                ); //make it pixel perfect to avoid image artifacts 
                currentCam.transform.position = new Vector3(pixelPerfectValue.x, pixelPerfectValue.y, currentCam.transform.position.z);
            }
        }
        
        /// <summary>
        /// Rounds the value coming from unity to the pixel perfect value
        /// </summary>
        private float RoundToNearestPixel(float unityUnits, Camera viewingCamera)
        {
            // Pixels per world unit = Screen.height / (2 * orthographicSize). Example: height 1080
            // and size 5.4 give 100, so 1.234 becomes 123.4, rounds to 123 and returns 1.23.
            float valueInPixels = (Screen.height / (viewingCamera.orthographicSize * 2)) * unityUnits;
            valueInPixels = Mathf.Round(valueInPixels);
            float adjustedUnityUnits = valueInPixels / (Screen.height / (viewingCamera.orthographicSize * 2));
            return adjustedUnityUnits;
        }

        private void OnValidate()
        {
            
        }
    }
}
