/*
 * Wraps a shield type asset as an inventory item. It passes defense, knockdown, name, icon and
 * price straight through from ShieldTypeData. The constructor fixes the equipment type to Shield.
 */
using UnityEngine;
using Vellezo.Rlcs.Inventory.UI;

namespace Vellezo.Rlcs.Equipment.Shields{
	public class Shield : IItem
	{
		
		EquipmentType eqType;

		ShieldTypeData typeData;

                
        public Shield(ShieldTypeData typeData){
			eqType = EquipmentType.Shield;
			this.typeData = typeData;
		}

		public float DefenseCoeff{ get { return typeData.Defense; } }

		public float KnockDownCoeff{ get { return typeData.Knockdown; } }


		#region IItem implementation
		public string ItemId { get { return typeData.ItemId; } }

		public EquipmentType EqType { get { return eqType; } }

		public string DisplayName()
		{
			return typeData.ItemName;
		}

		public Sprite Icon()
		{
			return typeData.Icon;
		}

		public int Price()
		{
            // A multiplier of 1 makes the price the type's base price.
            return typeData.FullPrice(1f);
		}

		public string Description()
		{
			return string.Empty;
		}

	    /// <summary>
	    /// Shows the type's own icon with empty quality captions; defaultIcon is not used.
	    /// </summary>
	    public void PublishImage(IItemPicture picture, Sprite defaultIcon){
            picture.PublishItem(Icon(), string.Empty, string.Empty);
	    }

	    #endregion
	}
}
