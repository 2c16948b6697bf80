/*
 * Runs the enhancement screen. In Start it turns the Hall of Fame scores into a point budget,
 * creates one points tracker and hands it to all five enhancement containers, and keeps the points
 * label in step through the tracker's Changed event. The Done button applies each container to the
 * player in turn, marks the player's points as spent and loads the next scene.
 */
using System.Linq;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using Vellezo.Rlcs.Manual;
using Vellezo.Rlcs.Rng;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    /// <summary>
    /// Character enhancement: the points earned by the Hall of Fame scores are spent on the enhancements, then applied to the player.
    /// </summary>
    public class EnhancementScreen : MonoBehaviour
    {
        [Header("Enhancements")]
        [SerializeField] private AttributeEnhancementContainerUI attributeEnhancement;
        [SerializeField] private SkillsEnhancementContainerUI skillsEnhancement;
        [SerializeField] private MoneyEnhancementContainerUI moneyEnhancement;
        [SerializeField] private WeaponEnhancementContainerUI weaponEnhancement;
        [SerializeField] private ArmorEnhancementContainerUI armorEnhancement;

        [Header("Points")]
        [SerializeField] private EnhancementPointsConfiguration pointsConfiguration;
        [SerializeField] private HallOfFameSerializer hallOfFameSerializer;
        [SerializeField, Tooltip("Points left to spend")] private Text txtPoints;

        [Space(10)]
        [SerializeField] private Button btnDone;
        [SerializeField, Tooltip("Scene launched when the enhancement is done")] private SceneField nextScene;

        [Header("Help")]
        [SerializeField] private EnhancementHelpRunner helpRunner;
        [SerializeField] private Button btnHelp;

        private IEnhancementPointsTracker pointsTracker;

        private void Awake()
        {
            btnDone.onClick.AddListener(ApplyEnhancement);
            btnHelp.onClick.AddListener(helpRunner.Run);
        }

        private void Start()
        {
            pointsTracker = new EnhancementPointsTracker(CalculatePoints());
            pointsTracker.Changed += (sender, e) => RefreshPoints();

            // Every container gets the same tracker, so all of them draw on one remaining total.
            attributeEnhancement.Init(pointsTracker);
            skillsEnhancement.Init(pointsTracker);
            moneyEnhancement.Init(pointsTracker);
            weaponEnhancement.Init(pointsTracker);
            armorEnhancement.Init(pointsTracker);

            // Called directly once, because the Changed handler only runs on later changes and the
            // label would otherwise start empty.
            RefreshPoints();
        }

        /// <summary>
        /// The best Hall of Fame score by its multiplier, plus the average score by a random multiplier.
        /// </summary>
        private int CalculatePoints()
        {
            HallOfFameList hallOfFame = hallOfFameSerializer.GetCurrentHallOfFame();
            // With no saved list or no entries, the budget is zero; without this check, Max on an
            // empty list would throw.
            if (hallOfFame == null || hallOfFame.Entries.Count == 0)
            {
                return 0;
            }

            // The multiplier for the average is drawn afresh each time the screen starts, so the
            // same scores can give a different budget on each visit.
            float averageMultiplier = RandomLocator.RandomGenerator.RollInterval(pointsConfiguration.AverageScoreMinMultiplier,
                pointsConfiguration.AverageScoreMaxMultiplier);

            // Example: scores 100 and 50, a top multiplier of 2 and a rolled 0.4 give 100 × 2 + 75
            // × 0.4 = 230.
            return Mathf.RoundToInt(hallOfFame.Entries.Max(entry => entry.Score) * pointsConfiguration.TopScoreMultiplier
                + (float)hallOfFame.Entries.Average(entry => entry.Score) * averageMultiplier);
        }

        private void RefreshPoints()
        {
            txtPoints.text = pointsTracker.Remaining.ToString();
        }

        private void ApplyEnhancement()
        {
            IPlayer player = PlayerLocator.GetPlayer();

            attributeEnhancement.ApplyEnhancement(player);
            skillsEnhancement.ApplyEnhancement(player);
            moneyEnhancement.ApplyEnhancement(player);
            weaponEnhancement.ApplyEnhancement(player);
            armorEnhancement.ApplyEnhancement(player);
            player.PlayerEnhancement.HasSpentPoints = true;

            // The scene loads only after every container has applied its enhancement and the spent
            // flag is set.
            GameManagementLocator.SceneChanger.LoadScene(nextScene.SceneName);
        }

        private void OnValidate()
        {
        }
    }
}
