/*
 * A serializable pair of a weight and a ScriptableObject, edited in the inspector and exposed
 * read-only through its two properties.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Vellezo.Rlcs.Utils {
    [Serializable]
    public class WeightedScriptableObject<T> where T : ScriptableObject {
        [SerializeField]
        float weight;
        [SerializeField]
        T element;

        public float Weight {
            get { return weight; }
        }

        public T Element {
            get { return element; }
        }
    }
}
