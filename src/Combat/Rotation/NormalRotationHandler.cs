/*
 * Default rotation behaviour. It ends a rotation through the base simple end alert, passing only
 * acceptRotationCallback, and announces each next rotation with the simple alert.
 */
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Rotation
{
    [CreateAssetMenu(fileName = "NormalRotationHandler", menuName = "Rlcs/Combat/RotationHandler/Normal")]
    public class NormalRotationHandler : RotationHandler
    {
        /// <summary>
        /// refuseRotationCallback is not used here.
        /// </summary>
        public override void PerformEndRotation(System.Action acceptRotationCallback, System.Action refuseRotationCallback, IPlayer player)
        {
            SimpleAlertEndRotation(acceptRotationCallback);
        }

        public override void PerformNextRotation(IPlayer player)
        {
            SimpleAlertNextRotation();
        }
    }
}
