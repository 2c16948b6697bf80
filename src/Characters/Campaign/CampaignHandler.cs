/*
 * Turns the current campaign number from a new DialogueDataReader into a score by multiplying it
 * by 100, so campaign 3 scores 300.
 */
using Vellezo.Rlcs.Dialogue.Database;
using Vellezo.Rlcs.Management.Persistence;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Campaign
{
    public class CampaignHandler
    {
        private const int RETIREMENT_MULTIPLIER = 100;

        public int CampaignScore()
        {
            return new DialogueDataReader().GetCurrentCampaign() * RETIREMENT_MULTIPLIER;
        }
    }
}
