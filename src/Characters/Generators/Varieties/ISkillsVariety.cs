/*
 * Groups seven value varieties, one for each of the seven ISkillSet skills, so each skill is
 * rolled on its own.
 */
namespace Vellezo.Rlcs.Characters.Generators.Varieties
{
    public interface ISkillsVariety
    {
        ICharacterValueVariety AxeMace { get; }
        ICharacterValueVariety Javelin { get; }
        ICharacterValueVariety LongSword { get; }
        ICharacterValueVariety Polearm { get; }
        ICharacterValueVariety Shield { get; }
        ICharacterValueVariety ShortSword { get; }
        ICharacterValueVariety Unarmed { get; }
    }
}
