/*
 * Records conversations as repeatable or non-repeatable uses and answers whether a conversation is
 * still eligible. It clears the record, or saves and loads it through SavedUsedHappenings.
 */
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Lull.Happenings
{
    public interface IUsedHappenings
    {
        void RegisterNonRepeatable(string conversationName);
        void RegisterRepeatable(string conversationName);
        bool IsEligible(string conversationName);
        void ClearAll();

        SavedUsedHappenings GetSaveData();
        void LoadData(SavedUsedHappenings savedData);
    }
}
