/*
 * Pairs a decoration with its count; DecorationsCase hands these out for display and saving, and
 * neither value can be changed from outside.
 */
namespace Vellezo.Rlcs.Characters.Decorations
{
    public class DecorationRow
    {
        private Decoration decoration;
        private int quantity;

        public DecorationRow(Decoration decoration, int quantity)
        {
            this.decoration = decoration;
            this.quantity = quantity;
        }

        public Decoration Decoration { get => decoration; private set => decoration = value; }
        public int Quantity { get => quantity; private set => quantity = value; }
    }
}
