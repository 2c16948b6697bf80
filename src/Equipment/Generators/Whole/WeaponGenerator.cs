/*
 * Asset that rolls a randomized weapon from one WeaponTypeData template. Crafting quality and
 * material quality are rolled separately with a QualityGenerator. When only one of them rises
 * above its base, SmoothHighQuality pulls the other up toward it. The pair is then wrapped in a
 * PlainWeaponQuality for the new Weapon.
 */
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;

namespace Vellezo.Rlcs.Equipment.Generators.Whole
{
    [CreateAssetMenu(fileName = "WeaponGenerator", menuName = "Rlcs/Equipment/Generators/Whole/Weapon")]
    public class WeaponGenerator : ScriptableObject
    {
        [SerializeField] private WeaponTypeData baseWeapon;
        [SerializeField] private QualityGenerator qualityGen;
        public IWeapon GenerateWeaponMod(IRandom random)
        {
            int craftingQuality = qualityGen.MakeQuality(baseWeapon.Quality.CraftingQuality, GetPlayerAttributes(), random);
            int materialQuality = qualityGen.MakeQuality(baseWeapon.Quality.MaterialQuality, GetPlayerAttributes(), random);
            // Only a one-sided improvement is smoothed. The replaced side restarts from its base,
            // so a lowered roll on that side is discarded.
            if(craftingQuality > baseWeapon.Quality.CraftingQuality && materialQuality <= baseWeapon.Quality.MaterialQuality)
            {
                materialQuality = SmoothHighQuality(craftingQuality, baseWeapon.Quality.MaterialQuality, random);
            }
            else if(materialQuality > baseWeapon.Quality.MaterialQuality && craftingQuality <= baseWeapon.Quality.CraftingQuality)
            {
                craftingQuality = SmoothHighQuality(materialQuality, baseWeapon.Quality.CraftingQuality, random);
            }
            IWeaponQuality quality = new PlainWeaponQuality(craftingQuality, materialQuality);
            return new Weapon(baseWeapon,quality);
        }

        /// <summary>
        /// Starting at the base value, each pass calls RollOneToN(highQuality - result) and stops
        /// on success, otherwise adding one. For a high value of 5 and a base of 3, the first roll
        /// uses 2, and the next uses 1 if the first fails.
        /// </summary>
        private int SmoothHighQuality(int highQuality, int baseQuality, IRandom random)
        {
            int result = baseQuality;
            while (result <= highQuality)
            {
                if(random.RollOneToN(highQuality - result))
                {
                    break;
                }
                result++;
            }
            return result;
        }

        private IAttributeSet GetPlayerAttributes()
        {
            ICharacter player = PlayerLocator.GetPlayer();
            return player.Attributes;
        }
    }

    [System.Serializable]
    public class WeightedWeaponGenerator : Vellezo.Rlcs.Utils.WeightedScriptableObject<WeaponGenerator>
    {}
}
