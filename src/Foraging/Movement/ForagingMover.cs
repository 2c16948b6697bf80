/*
 * Moves a piece one grid unit at a time across tiles on the "Map" physics layer, driven by
 * keyboard axes, pointer drags or calls to OrderMove. Every route ends in Move, which looks up the
 * target tile, clears canMove and starts a coroutine that glides there. canMove returns to true
 * only when the glide ends or the target has no tile, so only one step runs at a time. Listeners
 * receive MovedToTile with the tile reached, or InvalidMovement when there is no tile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Vellezo.Rlcs.Foraging.CustomEventArgs;

namespace Vellezo.Rlcs.Foraging.Movement
{
    [RequireComponent (typeof (Rigidbody2D))]
    public class ForagingMover : MonoBehaviour, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// Seconds taken by one one-unit step.
        /// </summary>
        [Header ("Movement metrics")][SerializeField][Tooltip ("Real time of a move in seconds")]
        private float moveTime;
        [SerializeField]
        private float dragResistance;
        private float inverseMoveTime;
        private bool canMove;
        private bool canDrag;
        private Rigidbody2D rb2D;

        public event EventHandler InvalidMovement;
        public event EventHandler<ForageMovementEventArgs> MovedToTile;

        #region Unity methods
        private void Awake ()
        {
            // With moveTime 0.25 this is 4 units per second, so a one-unit step takes 0.25 s.
            inverseMoveTime = 1f / moveTime; // Higher the movetime, slower the movement
            rb2D = GetComponent<Rigidbody2D> ();
            canMove = true;
            canDrag = true;
        }

        private void Start ()
        {
            // Announces the starting tile, which is null if the piece is not over a map tile.
            MovedToTile?.Invoke (this, new ForageMovementEventArgs (FindTileInPosition (transform.position)));
        }
        #endregion

        #region Drag interaction
        public void OnEndDrag (PointerEventData eventData)
        {
            // Re-arms drag moves, so each drag gesture makes at most one step.
            canDrag = true;
        }

        public void OnDrag (PointerEventData eventData)
        {
            if (canMove && canDrag)
            {
                bool horizontally = IsDragAxisEnough (eventData.delta.x);
                bool vertically = IsDragAxisEnough (eventData.delta.y);
                if (horizontally || vertically)
                {
                    canDrag = false;
                    // Each axis that passes the resistance becomes −1, 0 or 1 from the normalized
                    // delta: delta (30, 5) with resistance 10 gives (1, 0). If both axes pass, as
                    // with (20, 20), both round to 1, Move rejects the diagonal, and no step
                    // happens until the drag ends.
                    Move (horizontally ? Mathf.RoundToInt (eventData.delta.normalized.x) : 0, vertically ? Mathf.RoundToInt (eventData.delta.normalized.y) : 0);
                }
            }
        }
        #endregion

        public void OrderMove (int xDir, int yDir)
        {
            if (canMove)
            {
                Debug.Log (xDir + " NORM " + yDir);
                Move (xDir, yDir);
            }
        }

        public Tile GetCurrentTile () { return FindTileInPosition (transform.position); }

        private void Update ()
        {
            // A zero time scale blocks keyboard moves. Holding a key repeats steps, because
            // canMove comes back after each glide and the axis is read again on the next frame.
            if (canMove && Time.timeScale > 0f)
            {

                int xDir = (int) Input.GetAxisRaw ("Horizontal");
                int yDir = (int) Input.GetAxisRaw ("Vertical");

                if (xDir != 0 || yDir != 0)
                {
                    Move (xDir, yDir);
                }
            }
        }

        private void Move (int xDir, int yDir)
        {
            // Diagonal requests return here before canMove is cleared, so they leave the mover
            // ready.
            if (xDir != 0 && yDir != 0)
            {
                return;
            }
            // A (0, 0) request is not rejected. It targets the current position, so the glide
            // covers at most the gap to that tile's centre before MovedToTile fires.
            canMove = false;
            Vector2 destination = (Vector2) transform.position + new Vector2 (xDir, yDir);
            Tile nextTile = FindTileInPosition (destination);
            if (nextTile != null)
            {
                StartCoroutine (SmoothMovement (nextTile));
            }
            else
            {
                // An invalid move sends null event args and frees the mover at once.
                InvalidMovement?.Invoke (this, null);
                canMove = true;
            }
        }

        private Tile FindTileInPosition (Vector2 position)
        {
            // A zero-direction, zero-length ray works as a point test that hits whatever map-layer
            // collider covers the position. The method returns null when nothing is hit or the
            // collider has no Tile.
            RaycastHit2D hit = Physics2D.Raycast (position, Vector2.zero, 0f, 1 << LayerMask.NameToLayer ("Map"));
            Collider2D col = (hit.collider);
            return col?.GetComponent<Tile> ();
        }

        private bool IsDragAxisEnough (float axisDrag)
        {
            if (Mathf.Abs (axisDrag) > dragResistance)
            {
                return true;
            }
            return false;
        }

        private IEnumerator SmoothMovement (Tile tile)
        {
            Vector3 end = tile.transform.position;
            float sqrRemainingDistance = (transform.position - end).sqrMagnitude;

            while (sqrRemainingDistance > float.Epsilon)
            {
                // Moves at most inverseMoveTime × deltaTime units per frame from the rigidbody's
                // position and writes the result to the transform. The loop ends once the squared
                // distance drops to float.Epsilon; then the tile is reported and the mover is
                // freed.
                Vector3 newPosition = Vector3.MoveTowards (rb2D.position, end, inverseMoveTime * Time.deltaTime);
                transform.position = newPosition;
                sqrRemainingDistance = (transform.position - end).sqrMagnitude;
                yield return null;
            }
            MovedToTile?.Invoke (this,new ForageMovementEventArgs (tile));
            canMove = true;
        }
    }
}
