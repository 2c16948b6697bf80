// Stand-in for the Unity engine: ISerializationCallbackReceiver, told before saving and after loading fields.
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
