/*
 * Declares a value that steps up or down from its initial value, with a guard check for each
 * direction and a cost query.
 */
namespace Vellezo.Rlcs.Characters.Enhancement
{
    public interface IIncreasableEnhancement
    {
        int EnhancedValue { get; }
        int InitialValue { get; }

        bool CanDecrease();
        bool CanIncrease();

        void Decrease();
        int GetCost();
        void Increase();
    }
}
