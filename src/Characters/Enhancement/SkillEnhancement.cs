/*
 * A single skill bonus the player can switch on or off. Selecting it charges its fixed cost to the
 * points tracker, and deselecting it refunds that cost.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class SkillEnhancement
    {
        private int initialSkillValue;
        private IEnhancementPointsTracker pointsTracker;
        private SkillEnhancementData data;
        private bool selected;

        public SkillEnhancement(int initialSkillValue, IEnhancementPointsTracker pointsTracker, SkillEnhancementData data)
        {
            this.initialSkillValue = initialSkillValue;
            this.pointsTracker = pointsTracker;
            this.data = data;
        }

        public bool Selected { get => selected; }
        public int Cost { get => data.Cost; }
        public int EnhancedSkillValue { get => selected ? initialSkillValue + data.Bonus : initialSkillValue; }

        public bool Selectable()
        {
            // A selected enhancement stays selectable, so it can be deselected even when no points
            // remain.
            return selected || pointsTracker.Remaining >= data.Cost;
        }

        public void Select(bool selected)
        {
            this.selected = selected;
            // The cost is charged or refunded on every call, whatever the previous state, so
            // callers are to pass the opposite of Selected.
            pointsTracker.Spent += selected ? data.Cost : -data.Cost;
        }
    }
}
