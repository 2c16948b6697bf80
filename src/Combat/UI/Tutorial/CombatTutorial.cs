/*
 * Runs the paged combat tutorial overlay. Awake hides the overlay, wires the navigation buttons
 * and subscribes to CombatUI.PreparedForAction. When that event fires and the tutorial preference
 * is on, the overlay activates, opens page one and starts fading in after a delay. Only one page
 * instance exists at a time: it is rebuilt from pagePrefabs on each navigation. Closing
 * deactivates the overlay and turns the preference off, so the tutorial does not reappear on later
 * events.
 */
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Options;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Tutorial
{
    public class CombatTutorial : MonoBehaviour
    {
        [SerializeField]
        private CombatUI combatUI;

        [SerializeField]
        private TutorialPage[] pagePrefabs;

        [SerializeField]
        private Transform currentPageContainer;

        [SerializeField]
        private PrefCombatOptionsWrapper optionsWrapper;

        [Space(10)]
        [SerializeField]
        private Button btnNext;

        [SerializeField]
        private Button btnPrev;

        [SerializeField]
        private Button btnClose;

        [SerializeField]
        private PageCounter pageCounter;

        [Space(10)]
        [SerializeField]
        private PlainFader fader;

        [SerializeField]
        [Tooltip("How many seconds to wait before showing the tutorial")]
        private float pauseBeforeTutorial;

        private TutorialPage currentPage;
        private int currentPageIndex;

        private void Awake()
        {
            // Starts inactive. The combatUI subscription below is a plain C# event, so it still
            // delivers while this object is inactive and can switch it back on.
            gameObject.SetActive(false);

            btnNext.onClick.AddListener(OpenNextPage);
            btnPrev.onClick.AddListener(OpenPrevPage);
            btnClose.onClick.AddListener(CloseTutorial);

            combatUI.PreparedForAction += CombatUI_PreparedForAction;

            // pagePrefabs needs at least one entry, because opening page index 0 indexes into it.
            pageCounter.SetTotalPages(pagePrefabs.Length);
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            fader.InstantHide();
        }

        private void OnDestroy()
        {
            // Unsubscribing only on destroy keeps the handler active across the tutorial's own
            // show and hide cycles.
            combatUI.PreparedForAction -= CombatUI_PreparedForAction;
        }

        private void CombatUI_PreparedForAction(object sender, IContextInfo e)
        {
            if (optionsWrapper.IsTutorialEnabled())
            {
                // The object must be active before StartCoroutine, because Unity cannot start
                // coroutines on an inactive GameObject.
                gameObject.SetActive(true);

                currentPageIndex = 0;
                OpenPage();

                StartCoroutine(DisplayTutorial());
            }
        }

        private void OpenNextPage()
        {
            currentPageIndex++;
            OpenPage();
        }

        private void OpenPrevPage()
        {
            currentPageIndex--;
            OpenPage();
        }

        private void CloseTutorial()
        {
            // Deactivating triggers OnDisable, which stops the pending fade-in and hides the
            // fader.
            gameObject.SetActive(false);
            optionsWrapper.DisableTutorial();
        }

        private void OpenPage()
        {
            if (currentPage != null)
            {
                // Destroy is deferred to the end of the frame. The old page may briefly coexist
                // with the new one, but the reference is replaced right away.
                Destroy(currentPage.gameObject);
            }

            // The counter is 1-based: index 0 shows page 1.
            pageCounter.SetCurrentPage(currentPageIndex + 1);

            currentPage = Instantiate(pagePrefabs[currentPageIndex], currentPageContainer);

            // These bounds keep the index in range, since the buttons are the only callers that
            // move it. With 3 prefabs, index 0 disables Prev and index 2 disables Next.
            btnPrev.interactable = currentPageIndex > 0;
            btnNext.interactable = currentPageIndex < pagePrefabs.Length - 1;
        }

        private IEnumerator DisplayTutorial()
        {
            yield return new WaitForSeconds(pauseBeforeTutorial);
            // The fade runs as its own coroutine, so this one ends as soon as it starts the fade.
            StartCoroutine(fader.Fade(1));
        }

        void OnValidate()
        {

        }
    }
}
