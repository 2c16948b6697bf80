/*
 * Wraps each of the player's eight attributes in an AttributeEnhancement, and all eight share one
 * helper. Callers adjust them through the exposed properties and then call ApplyEnhancement to
 * commit. ApplyEnhancement packs the eight EnhancedValue results into one
 * SimpleAttributesInitializer. It feeds that initializer to both the live attributes and the
 * exercisable starting values, then reinitializes the player's opinions.
 */
using Vellezo.Rlcs.Characters.Attributes;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class AttributeEnhancementContainer : IEnhancementApplier
    {
        private AttributeEnhancement strEnhancement;
        private AttributeEnhancement edrEnhancement;
        private AttributeEnhancement conEnhancement;
        private AttributeEnhancement qckEnhancement;
        private AttributeEnhancement crdEnhancement;
        private AttributeEnhancement chaEnhancement;
        private AttributeEnhancement awaEnhancement;
        private AttributeEnhancement intEnhancement;

        public AttributeEnhancementContainer(IPlayer player, IAttributeEnhancementHelper helper)
        {
            strEnhancement = new AttributeEnhancement(player.Attributes.Strength, helper);
            edrEnhancement = new AttributeEnhancement(player.Attributes.Endurance, helper);
            conEnhancement = new AttributeEnhancement(player.Attributes.Constitution, helper);
            // Quickness is taken from QuicknessPlain, and awareness below from AwarenessPlain, so
            // those are the values these two enhancements start from.
            qckEnhancement = new AttributeEnhancement(player.Attributes.QuicknessPlain, helper);
            crdEnhancement = new AttributeEnhancement(player.Attributes.Coordination, helper);
            chaEnhancement = new AttributeEnhancement(player.Attributes.Charisma, helper);
            awaEnhancement = new AttributeEnhancement(player.Attributes.AwarenessPlain, helper);
            intEnhancement = new AttributeEnhancement(player.Attributes.Intellect, helper);

        }

        public AttributeEnhancement StrEnhancement { get => strEnhancement; }
        public AttributeEnhancement EdrEnhancement { get => edrEnhancement; }
        public AttributeEnhancement ConEnhancement { get => conEnhancement; }
        public AttributeEnhancement QckEnhancement { get => qckEnhancement; }
        public AttributeEnhancement CrdEnhancement { get => crdEnhancement; }
        public AttributeEnhancement ChaEnhancement { get => chaEnhancement; }
        public AttributeEnhancement AwaEnhancement { get => awaEnhancement; }
        public AttributeEnhancement IntEnhancement { get => intEnhancement; }

        public void ApplyEnhancement(IPlayer player)
        {
            // The argument order must match the initializer's constructor: strength, endurance,
            // constitution, quickness, coordination, charisma, awareness, intellect. Swapping two
            // arguments would assign values to the wrong attributes without any error.
            IAttributesInitializer initializer = new SimpleAttributesInitializer(strEnhancement.EnhancedValue,
                edrEnhancement.EnhancedValue,
                conEnhancement.EnhancedValue,
                qckEnhancement.EnhancedValue,
                crdEnhancement.EnhancedValue,
                chaEnhancement.EnhancedValue,
                awaEnhancement.EnhancedValue,
                intEnhancement.EnhancedValue);

            player.Attributes.OverrideAttributes(initializer);
            // The same initializer also goes to the exercisable starting values, so they receive
            // the same enhanced values as the live attributes.
            player.ExercisableAttributesStartingValues.OverrideValues(initializer);
            // Opinions are reinitialized only after both overrides have run.
            player.InitOpinions();
        }
    }
}
