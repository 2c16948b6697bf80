/*
 * Empty component marking the prefab that ButtonToAccomplishments instantiates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class AccomplishmentsScreen : MonoBehaviour
    {
    }
}
