/*
 * Scrolls its RectTransform upward at a fixed speed, starting from Start. When its lowest world
 * corner reaches the screen height, it stops and raises Finished once.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Credits
{


    [RequireComponent(typeof(RectTransform))]
    public class CreditsRoller : MonoBehaviour
    {
        [SerializeField]
        private float rollingSpeed = default;

        public event EventHandler Finished;

        private RectTransform rectTransform;



        #region Awake & Start
        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
        }

        private void Start()
        {
            StartCoroutine(RollCredits());
        }

        IEnumerator RollCredits()
        {
            // Scaled deltaTime is used, so the roll halts while Time.timeScale is 0.
            while (GetLowCorner().y < Screen.height)
            {
                rectTransform.position = new Vector2(rectTransform.position.x, rectTransform.position.y + (rollingSpeed * Time.deltaTime));
                yield return null;
            }
            // Raised with null event args.
            Finished?.Invoke(this, null);
        }

        private Vector3 GetLowCorner()
        {
            var corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);

            // Sorting the four world corners by y picks one of the two bottom corners.
            return corners.OrderBy(rwc => rwc.y).FirstOrDefault();
        }
        #endregion

        #region OnValidate
        private void OnValidate()
        {

        }
        #endregion
    }
}
