/*
 * Pairs a command with a float weight. Both are fixed at construction because the setters are
 * private, and neither value is checked, so zero, negative or null inputs are kept as given.
 */
namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class WeightedCommand
    {
        private float weight;
        private IActionCommand command;

        public WeightedCommand(float weight, IActionCommand command)
        {
            Weight = weight;
            Command = command;
        }

        public float Weight
        {
            get { return weight; }
            private set { weight = value; }
        }

        public IActionCommand Command
        {
            get { return command; }
            private set { command = value; }
        }
    }
}
