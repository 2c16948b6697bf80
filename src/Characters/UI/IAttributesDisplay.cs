/*
 * Declares setters that show the eight attributes; awareness and quickness also receive a plain
 * value alongside the displayed one.
 */
namespace Vellezo.Rlcs.Characters.UI
{
    public interface IAttributesDisplay
    {
        void SetAwareness(int value, int valuePlain);
        void SetCharisma(int value);
        void SetConstitution(int value);
        void SetCoordination(int value);
        void SetEndurance(int value);
        void SetIntellect(int value);
        void SetQuickness(int value, int valuePlain);
        void SetStrength(int value);
    }
}
