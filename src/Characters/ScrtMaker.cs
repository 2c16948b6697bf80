/*
 * Creates identifier strings for hall-of-fame entries from new GUIDs.
 */
using Vellezo.Rlcs.Management.Persistence.Serializers;
using System;
using System.Linq;

namespace Vellezo.Rlcs.Characters
{
    public class ScrtMaker : IScrtMaker
    {
        private HallOfFameSerializer hofSerializer;


        public ScrtMaker(HallOfFameSerializer hofSerializer)
        {
            this.hofSerializer = hofSerializer;
        }


        public string GenerateScrt()
        {
            string newScrt;
            var hof = hofSerializer.GetCurrentHallOfFame();
            // Draws GUIDs until one matches no existing entry's Scrt; when there is no saved hall
            // of fame, the first GUID is used.
            do
            {
                newScrt = Guid.NewGuid().ToString();
            } while (hof != null && hof.Entries.Any(e => e.Scrt == newScrt));

            return newScrt;
        }
    }
}
