/*
 * Destroys its own game object as soon as it wakes. On destruction it disposes the achievements
 * listener if one is set. The achievement settings fields are only serialized inputs in the
 * inspector.
 */
using Vellezo.Rlcs.Common.Achievements;
using UnityEngine;

namespace Vellezo.Rlcs.SteamComm {
    public class SteamManagerBuilder : MonoBehaviour {
#pragma warning disable 649
        [SerializeField]
        DecorationAchievementSettings decorationAchievementSettings;
        [SerializeField]
        SkillAchievementSettings skillAchievementSettings;
        [SerializeField]
        InventoryAchievementSettings inventoryAchiemeventSettings;
#pragma warning restore 649

        AchievementsListener listener;


        void Awake() {
            Destroy(this.gameObject);
        }

        void Start() {
        }

        void OnDestroy() {
            // The null check lets OnDestroy run without error when no listener exists.
            if (listener != null)
                listener.Dispose();
        }

        void OnValidate() {
        }

    }
}
