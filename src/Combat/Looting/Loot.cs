/*
 * Exposes a loot container's weapons, armors and money, and passes a defeated character to the
 * plunderer, which may fill that same container.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using System.Linq;

namespace Vellezo.Rlcs.Combat.Looting
{
	public class Loot : ILoot
	{
		private ILootPlunderer plunderer;
		private ILootContainer container;

		public Loot(ILootPlunderer plunderer, ILootContainer container)
		{
			this.plunderer = plunderer;
			this.container = container;
		}

		/// <summary>
		/// Empty only when there are no weapons, no armors and the money is exactly zero; negative
		/// money counts as not empty.
		/// </summary>
		public bool IsEmpty => !container.Weapons.Any() && !container.Armors.Any() && container.MoneyEquivalent == 0;
		public IEnumerable<IWeapon> ContainedWeapons => container.Weapons;
		public IEnumerable<Armor> ContainedArmors => container.Armors;
		public int MoneyEquivalent => container.MoneyEquivalent;

		public void PlunderDefeated(ICharacter defeated)
        {
			plunderer.PlunderDefeated(defeated, container);
        }
	}
}
