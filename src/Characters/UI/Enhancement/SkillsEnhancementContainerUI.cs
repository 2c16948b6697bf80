using System;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Manual;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    /// <summary>
    /// Connects the sword and shield skill enhancement options to the shared points tracker and
    /// provides their help buttons. Awake wires the help buttons directly to the help component.
    /// Init must run before ApplyEnhancement. It builds the skills container from the tracker and
    /// gives each option UI its own enhancement from that container. Because both option UIs are
    /// notified on every points change, spending on one option updates whether the other is still
    /// affordable.
    /// </summary>
    public class SkillsEnhancementContainerUI : MonoBehaviour, IEnhancementApplier
    {
        [SerializeField] private SkillEnhancementUI swordEnhancementUI;
        [SerializeField] private SkillEnhancementUI shieldEnhancementUI;

        [Space(10f)]
        [SerializeField] private SkillsEnhancementContainerFactory skillsContainerFactory;

        [Space(10f)] [Header("Help")] 
        [SerializeField] private EnhancementSkillHelp skillHelp;
        [SerializeField] private Button btnHelpNaturalSwordsman;
        [SerializeField] private Button btnHelpShieldMaster;
        
        private SkillsEnhancementContainer skillsContainer;
        private IEnhancementPointsTracker pointsTracker;
        

        public void Init(IEnhancementPointsTracker enhancementPointsTracker)
        {
            pointsTracker = enhancementPointsTracker;
            
            // The container owns both skill enhancements and applies them together in
            // ApplyEnhancement.
            skillsContainer = skillsContainerFactory.MakeSkillsEnhancementContainer(pointsTracker);
            swordEnhancementUI.Init(skillsContainer.NaturalSwordsmanEnhancement);
            shieldEnhancementUI.Init(skillsContainer.ShieldMasterEnhancement);
            pointsTracker.Changed += PointsTracker_Changed;
        }
        
        public void ApplyEnhancement(IPlayer player)
        {
            skillsContainer.ApplyEnhancement(player);        
        }
        
        /// <summary>
        /// Both UIs are refreshed because any spend or refund changes the shared pool.
        /// </summary>
        private void PointsTracker_Changed(object sender, EventArgs e)
        {
            swordEnhancementUI.PointsAvailableChanged();
            shieldEnhancementUI.PointsAvailableChanged();
        }

        private void Awake()
        {
            // The listeners are set in Awake, so the help buttons work even before Init has run.
            btnHelpNaturalSwordsman.onClick.AddListener(skillHelp.ShowNatSwordsmanHelp);
            btnHelpShieldMaster.onClick.AddListener(skillHelp.ShowShieldMasterHelp);
        }
        
        private void OnDestroy()
        {
            // The tracker stays null when Init never ran. In that case there is nothing to
            // unsubscribe from.
            if (pointsTracker != null)
            {
                pointsTracker.Changed -= PointsTracker_Changed;
            }
        }

        private void OnValidate()
        {
        }
    }
}
