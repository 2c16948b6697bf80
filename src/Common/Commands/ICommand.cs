namespace Vellezo.Rlcs.Common.Commands
{
    /// <summary>
    /// 
    /// PATTERNS: COMMAND
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Execute takes no arguments and returns nothing, so a command must hold everything it
        /// needs when it is built.
        /// </summary>
        void Execute();
    }
}
