/*
 * Moves the main camera across the map in response to pointer drags and clamps it inside a box
 * centred on the origin, sized from the map's width and height. StartPanning and StopPanning are
 * raised when a drag begins and ends, so subscribers know when panning is active.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Foraging.View
{
    public class MapCameraPan : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IMapCameraPan
    {
        [SerializeField] private float panSpeed;

        [SerializeField] private Map map;
        
        private float rightBound;
        private float leftBound;
        private float topBound;
        private float bottomBound;
        private Camera mainCamera;

        //events
        public event EventHandler StartPanning;
        public event EventHandler StopPanning;
        
        public void OnBeginDrag(PointerEventData eventData)
        {
            // The events are raised with null EventArgs, so handlers must not read that argument.
            StartPanning?.Invoke(this, null);
        }
        
        public void OnEndDrag(PointerEventData eventData)
        {
            StopPanning?.Invoke(this, null);
        }

        public void OnDrag(PointerEventData eventData)
        {
            // The delta is negated so the map moves with the pointer: dragging right moves the
            // camera left.
            Vector2 movement = -eventData.delta;
            MoveCamera(movement);
        }
        
        private void Awake()
        {            
            mainCamera = Camera.main;
        }

        /// <summary>
        /// The bounds are half the map size on each side of the origin; a map 40 wide and 30 high
        /// gives x from -20 to 20 and y from -15 to 15.
        /// </summary>
        private void Start()
        {
            leftBound = -(map.Width / 2f);
            rightBound = map.Width / 2f;
            bottomBound = -(map.Height / 2f);
            topBound = (map.Height / 2f);
            
            Debug.Log($"lb:{leftBound} rb:{rightBound} bb:{bottomBound} tb:{topBound}");
        }

        private void MoveCamera(Vector2 movement)
        {
            // Translate moves in the camera's local space, turning the pixel delta times panSpeed
            // into world units.
            mainCamera.transform.Translate(movement.x * panSpeed, movement.y * panSpeed, 0);
            
            CameraConstraint();
        }

        private void CameraConstraint()
        {
            // The clamp applies to the camera centre only, so the edge of the view can still reach
            // past the map by half the view size.
            Vector3 clampedPosition = mainCamera.transform.position;
            clampedPosition.x = Mathf.Clamp(clampedPosition.x, leftBound, rightBound);
            clampedPosition.y = Mathf.Clamp(clampedPosition.y, bottomBound, topBound);
            mainCamera.transform.position = clampedPosition;
        }
    }
}
