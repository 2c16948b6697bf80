/*
 * Asset holding a body's natural attack values, namely reach, damage range, anti-armor, handiness
 * and knockdown coefficient. They are exposed read-only through IBodyParameters, and body type
 * assets return it as their NaturalParameters.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "BodyParameters", menuName = "Rlcs/Character/Anatomy/BodyParameters")]
    public class BodyParameters : ScriptableObject, IBodyParameters
    {
        [SerializeField] private int reach;
        [SerializeField] private int minDamage;
        [SerializeField] private int maxDamage;
        [SerializeField] private int antiArmor;
        [SerializeField] private float handiness;
        [SerializeField] private float knockdownCoeff;

        public int Reach => reach;

        public int MinDamage => minDamage;

        public int MaxDamage => maxDamage;

        public int AntiArmor => antiArmor;

        public float Handiness => handiness;

        public float KnockdownCoeff => knockdownCoeff;
    }
}
