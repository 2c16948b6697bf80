/*
 * Shows a placeholder element while a slot is empty and exposes the RectTransform that holds the
 * slot's content. SetAppearance toggles only the placeholder.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop.UI {

  public class EmptyMutableContainer : MonoBehaviour {
    
    [SerializeField]
    [Tooltip("Element displayed when the slot is empty")]
    private RectTransform displayWhenEmpty;
    
    public RectTransform ContainerTransform {
      get => containerTransform;
    }
    
    [SerializeField]
    private RectTransform containerTransform;
    
    public void SetAppearance(bool isEmpty) {
      displayWhenEmpty.gameObject.SetActive(isEmpty);
    }
    
    private void OnValidate() {}
  }
}
