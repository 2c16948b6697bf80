using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Characters.Stats;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.UI.Status
{
    public class PlayerStatusDisplay : MonoBehaviour
    {
        [SerializeField, Autohook] private StatusSlider virtueStatus;
        [SerializeField, Autohook] private StatusSlider moodStatus;
        [SerializeField, Autohook] private MoodTextDisplay moodTextDescription;

        [Space(10), Header("Opinions")]
        [SerializeField, Autohook] private StatusSlider comradesOpStatus;
        [SerializeField, Autohook] private StatusSlider superiorOpStatus;
        [SerializeField, Autohook] private StatusSlider commanderOpStatus;

        [Space(10), Header("Titles")]
        [SerializeField] private string virtueName;
        [SerializeField] private string moodName;

        private IPlayer player;

        private void Awake()
        {
            player = PlayerLocator.GetPlayer();

            InitVirtue();
            InitMood();
            InitOpinions();
        }

        private void OnEnable()
        {
            SetVirtue(player.Stats);
            SetMood(player.Stats);
            SetOpinions(player.PlayerOpinions);
            ListenOpinionsChange(player.PlayerOpinions);
        }

        private void OnDisable()
        {
            UnlistenOpinionsChange(player.PlayerOpinions);
        }

        private void Commander_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            SetOpinion(commanderOpStatus, player.PlayerOpinions.Commander);
        }

        private void Superior_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            SetOpinion(superiorOpStatus, player.PlayerOpinions.Superior);
        }

        private void Comrades_OpinionChanged(object sender, ValueChangeEventArgs<int> change)
        {
            SetOpinion(comradesOpStatus, player.PlayerOpinions.Comrades);
        }

        private void InitVirtue()
        {
            virtueStatus.InitBoundaries(-100, 100);
            virtueStatus.SetName(virtueName);
        }

        private void InitMood()
        {
            moodStatus.InitBoundaries(0, 100);
            moodStatus.SetName(moodName);
        }

        private void InitOpinions()
        {
            InitOpinion(comradesOpStatus);
            InitOpinion(superiorOpStatus);
            InitOpinion(commanderOpStatus);
        }

        private void InitOpinion(StatusSlider opinionStatus)
        {
            opinionStatus.InitBoundaries(Opinion.Min, Opinion.Max);
        }

        private void SetVirtue(StatSet stats)
        {
            virtueStatus.SetValue(stats.Virtue);
        }

        private void SetMood(StatSet stats)
        {
            moodStatus.SetValue(stats.Mood);
            moodTextDescription.SetMoodText(stats.Mood);
        }

        private void SetOpinions(Opinions playerOpinions)
        {
            SetOpinion(comradesOpStatus, playerOpinions.Comrades);
            SetOpinion(superiorOpStatus, playerOpinions.Superior);
            SetOpinion(commanderOpStatus, playerOpinions.Commander);
        }

        private void SetOpinion(StatusSlider opinionStatus, Opinion opinion)
        {
            opinionStatus.SetName(opinion.NameLocalizationKey);
            opinionStatus.SetValue(opinion.Score);
        }

        private void ListenOpinionsChange(Opinions playerOpinions)
        {
            playerOpinions.Comrades.OpinionChanged += Comrades_OpinionChanged;
            playerOpinions.Superior.OpinionChanged += Superior_OpinionChanged;
            playerOpinions.Commander.OpinionChanged += Commander_OpinionChanged;
        }

        private void UnlistenOpinionsChange(Opinions playerOpinions)
        {
            playerOpinions.Comrades.OpinionChanged -= Comrades_OpinionChanged;
            playerOpinions.Superior.OpinionChanged -= Superior_OpinionChanged;
            playerOpinions.Commander.OpinionChanged -= Commander_OpinionChanged;
        }

        #region Editor Only

        #if UNITY_EDITOR

        private void OnValidate()
        {
            Autohooker.Validate(this);
        }

        #endif

        #endregion
    }
}
