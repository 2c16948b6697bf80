/*
 * Looks up a decoration by its string identifier.
 */
namespace Vellezo.Rlcs.Characters.Decorations.Database {
    public interface IDecorationsDatabase {
        Decoration GetDecoration(string decorationId);
    }
}
