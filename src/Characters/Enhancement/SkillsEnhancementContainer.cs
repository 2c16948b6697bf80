/*
 * Holds the two skill enhancements offered during character enhancement: natural swordsman on the
 * short sword skill and shield master on the shield skill. Each starts from the player's current
 * skill value, and both share one points tracker.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class SkillsEnhancementContainer : IEnhancementApplier
    {
        private SkillEnhancement naturalSwordsmanEnhancement;
        private SkillEnhancement shieldMasterEnhancement;

        public SkillsEnhancementContainer(IPlayer player, IEnhancementPointsTracker pointsTracker, SkillsEnhancementData enhancementData)
        {
            naturalSwordsmanEnhancement = new SkillEnhancement(player.Skills.ShortSword, pointsTracker, enhancementData.NaturalSwordsman);
            shieldMasterEnhancement = new SkillEnhancement(player.Skills.Shield, pointsTracker, enhancementData.ShieldMaster);
        }

        /// <summary>
        /// Only selected enhancements are applied. For each one, the enhanced value replaces the
        /// skill and the matching PlayerEnhancement flag is set; neither flag is ever cleared here.
        /// </summary>
        public void ApplyEnhancement(IPlayer player)
        {
            if (naturalSwordsmanEnhancement.Selected)
            {
                player.Skills.ShortSword = naturalSwordsmanEnhancement.EnhancedSkillValue;
                player.PlayerEnhancement.NaturalSwordsman = true;
            }
            if (shieldMasterEnhancement.Selected)
            {
                player.Skills.Shield = shieldMasterEnhancement.EnhancedSkillValue;
                player.PlayerEnhancement.ShieldMaster = true;

            }
        }

        public SkillEnhancement NaturalSwordsmanEnhancement { get => naturalSwordsmanEnhancement; }

        public SkillEnhancement ShieldMasterEnhancement { get => shieldMasterEnhancement; }
    }
}
