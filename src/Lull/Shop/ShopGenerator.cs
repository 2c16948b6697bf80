/*
 * Builds the random stock of a shop as a ScriptableObject asset configured in the inspector.
 * GenerateShop empties the caller's collection and rolls an item count between minItems and
 * maxItems. For each item it uses ProportionValue.ChooseByRandom to pick weapon or armor from
 * weaponWeight and armorWeight. It then makes a second weighted pick among the matching generator
 * array. The chosen generator's item is wrapped together with a details writer that uses the
 * asset's label set for that kind. The asset shares no state between calls except its serialized
 * settings.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Generators.Whole;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop {
  
  /// <summary>
  /// Generator of item lists for weapons and armors. 
  /// </summary>
  [CreateAssetMenu(fileName = "ShopGenerator", menuName = "Rlcs/Shop/Generator")]
  public class ShopGenerator : ScriptableObject {
    [SerializeField]
    [Tooltip("Min number of items generated for a shop")]
    private int minItems;
    [SerializeField]
    [Tooltip("Max number of items generated for a shop")]
    private int maxItems;
    
    [Space(10)]
    [SerializeField]
    [Tooltip("Labels to use for weapon display details")]
    private WeaponDetailsLabelSet weaponLabels;
    [SerializeField]
    [Tooltip("Labels to use for armor display details")]
    private ArmorDetailsLabelSet armorLabels;
    
    [Space(10)]
    [SerializeField]
    [Tooltip("Chance to generate an armor piece")]
    private float armorWeight;
    [SerializeField]
    [Tooltip("Chance to generate a weapon")]
    private float weaponWeight;
    
    [SerializeField]
    private WeightedArmorGenerator[] armorGenerators;
    [SerializeField]
    private WeightedWeaponGenerator[] weaponGenerators;
    
    public void GenerateShop(ICollection<IItemWrapper> generatedItems) {
      // The collection is cleared first, so its earlier contents are always replaced, never added
      // to.
      generatedItems.Clear();
      IRandom random = RandomLocator.RandomGenerator;
      int nrOfItems = random.RollInterval(minItems, maxItems);
      for(int i = 0; i < nrOfItems; i++) {
        // The true/false proportions are rebuilt on each pass. A true result means a weapon and
        // false means armor, so the two weights only compete with each other. With weaponWeight 3
        // and armorWeight 1, the weapon entry carries three times the armor entry's weight.
        List<ProportionValue<bool>> proportions = new List<ProportionValue<bool>>();
        proportions.Add(ProportionValue.Create(weaponWeight, true));
        proportions.Add(ProportionValue.Create(armorWeight, false));
        ProportionValue<bool> generateWeapon = ProportionValue.ChooseByRandom(proportions, random);
        if(generateWeapon.Value) {
          generatedItems.Add(GenerateWeapon(random));
        }
        else {
          generatedItems.Add(GenerateArmor(random));
        }
      }
    }
    
    private IItemWrapper GenerateWeapon(IRandom random) {
      List<ProportionValue<WeaponGenerator>> proportions = new List<ProportionValue<WeaponGenerator>>();
      // Each configured weapon generator becomes one candidate weighted by its own Weight, and its
      // Element is the generator that is actually called.
      foreach(WeightedWeaponGenerator generator in weaponGenerators) {
        proportions.Add(ProportionValue.Create(generator.Weight, generator.Element));
      }
      ProportionValue<WeaponGenerator> chosenGenerator = ProportionValue.ChooseByRandom(proportions, random);
      IWeapon generatedWeapon = chosenGenerator.Value.GenerateWeaponMod(random);
      // The wrapper is paired with a details writer built from the same weapon and the asset's
      // weapon labels, so displayed details match the item.
      return new WeaponWrapper(generatedWeapon, new WeaponDetailsWriter(generatedWeapon, weaponLabels));
    }
    
    private IItemWrapper GenerateArmor(IRandom random) {
      List<ProportionValue<ArmorGenerator>> proportions = new List<ProportionValue<ArmorGenerator>>();
      // Same weighted pick as for weapons, over the armor generators and with armor labels.
      foreach(WeightedArmorGenerator generator in armorGenerators) {
        proportions.Add(ProportionValue.Create(generator.Weight, generator.Element));
      }
      ProportionValue<ArmorGenerator> chosenGenerator = ProportionValue.ChooseByRandom(proportions, random);
      Armor generatedArmor = chosenGenerator.Value.GenerateArmorMod(random);
      return new ArmorWrapper(generatedArmor, new ArmorDetailsWriter(generatedArmor, armorLabels));
    }
  }
}
