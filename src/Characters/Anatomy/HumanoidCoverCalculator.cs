/*
 * Works out the armor cover protecting one part of a humanoid body. The part is matched by Id
 * against the body's six parts, and the match picks which Armor cover value to read and which worn
 * items can cover that part. Those items are added to a CoveringArmor built with the selector and
 * capped at maxCoverAllowed.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Inventory;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    internal class HumanoidCoverCalculator : ICoverCalculator
    {
        private HumanoidBodyType body;
        private CharInventory inventory;

        public HumanoidCoverCalculator(HumanoidBodyType body, CharInventory inventory)
        {
            this.body = body;
            this.inventory = inventory;
        }

        public CoveringArmor CalculateCover(BodyPartType bodyPart, float maxCoverAllowed)
        {
            // A part that matches none of the six keeps this zero selector and gets no armor
            // pieces, so its result carries no cover.
            Func<Armor, float> partCover = armor => 0f;
            List<Armor> coveringArmors = new List<Armor>();

            string partId = bodyPart.Id;

            // Ids are part names, so matching is by name rather than by object reference.
            if (partId == body.Head.Id)
            {
                partCover = armor => armor.HeadCover;
                coveringArmors.Add(inventory.Helmet.WornItem);
            }
            else if (partId == body.Neck.Id)
            {
                partCover = armor => armor.NeckCover;
                // The neck is covered by both the helmet and the body armor, and each contributes
                // its own NeckCover through the shared selector.
                coveringArmors.Add(inventory.Helmet.WornItem);
                coveringArmors.Add(inventory.Armor.WornItem);
            }
            else if (partId == body.Torso.Id)
            {
                partCover = armor => armor.TorsoCover;
                coveringArmors.Add(inventory.Armor.WornItem);
            }
            else if (partId == body.Arm.Id)
            {
                partCover = armor => armor.ArmCover;
                coveringArmors.Add(inventory.Armor.WornItem);
            }
            else if (partId == body.Groin.Id)
            {
                partCover = armor => armor.GroinCover;
                coveringArmors.Add(inventory.Armor.WornItem);
            }
            else if (partId == body.Leg.Id)
            {
                partCover = armor => armor.LegCover;
                coveringArmors.Add(inventory.Armor.WornItem);
                // Legs are covered by body armor and leggings, each read through LegCover.
                coveringArmors.Add(inventory.Leggings.WornItem);
            }
            
            CoveringArmor result = new CoveringArmor(partCover, maxCoverAllowed);

            foreach (Armor coveringArmor in coveringArmors)
            {
                // Pieces are added in the order chosen above, for example helmet and then armor
                // for the neck.
                result.AddArmorPiece(coveringArmor);
            }

            return result;
        }
    }
}
