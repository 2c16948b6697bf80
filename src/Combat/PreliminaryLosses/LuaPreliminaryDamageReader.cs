/*
 * Reads the enemy's preliminary losses from three dialogue Lua variables, converting them to int,
 * bool and float. Each call reads the variable's current value.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using PixelCrushers.DialogueSystem;

    public class LuaPreliminaryDamageReader : IPreliminaryDamageReader {
        public int ReadDamage() {
            return DialogueLua.GetVariable("enemyHealthDamage").AsInt;
        }

        public bool ReadLostShield() {
            return DialogueLua.GetVariable("enemyLostShield").AsBool;
        }

        public float ReadStanceLoss() {
            return DialogueLua.GetVariable("enemyStanceLoss").AsFloat;
        }
    }
}
