/*
 * Shows the current and total page as one text and rewrites it whenever either number is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Common.UI
{
    /// <summary>
    /// Represents a page counter display as such: (curr/total)
    /// </summary>
    public class PageCounter : MonoBehaviour
    {
        [SerializeField]
        private Text txtCounter = default;

        [SerializeField]
        private string separator = default;

        private int totalPages;
        private int currentPage;

        public void SetTotalPages(int totalPages)
        {
            this.totalPages = totalPages;
            RefreshText();
        }

        public void SetCurrentPage(int currentPage)
        {
            this.currentPage = currentPage;
            RefreshText();
        }

        private void RefreshText()
        {
            // With page 3, separator / and 10 pages this gives 3/10. A number not yet set shows as
            // 0.
            txtCounter.text = string.Format("{0}{1}{2}", currentPage.ToString(), separator, totalPages.ToString());
        }

        #region Enforce values
        private void OnValidate()
        {
        }
        #endregion
    }
}
