/*
 * Editor-created asset holding a narration pool and a launch chance clamped to 0..1 in the
 * inspector. Its properties match the two arguments of ExtraDuty.InitNarrations.
 */
namespace Vellezo.Rlcs.Lull.Misc {
  using UnityEngine;
  using Vellezo.Rlcs.Dialogue;

  [CreateAssetMenu(fileName="ExtraDutyInitData",
      menuName="Rlcs/Lull/Misc/ExtraDutyInitData")]
  public class ExtraDutyInitData : ScriptableObject {
    [SerializeField]
    [Tooltip("Narrations that may be triggered by an extra duty")]
    private Narration[] narrations;
    [SerializeField]
    [Tooltip("Chance of triggering a narration")]
    [Range(0f, 1f)]
    private float narrationChance;

    public Narration[] Narrations { get { return narrations; } }
    public float NarrationChance { get { return narrationChance; } }
  }
}
