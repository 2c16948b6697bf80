/*
 * Holds a key by name and reports whether it is pressed or released.
 */
namespace Vellezo.Rlcs.Common.Input
{
    public interface IKeyCodeContainer
    {
        string GetKeyName();
        void SetKeyName(string keyName);
        bool IsKeyDown();
        bool IsKeyUp();
    }
}
