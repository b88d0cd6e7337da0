using SyroRex.Delegates;

namespace SyroRex.Bus
{
    /// <summary>
    /// Sends a command to the handlers registered for its type. Results travel back in the
    /// command's own Return* members, which the result function picks.
    /// </summary>
    public interface ICommandSender
    {
        void Send<TCommand>(TCommand command);

        TResult SendAndGetResult<TResult, TCommand>(TCommand command, XFunc<TResult, TCommand> getResult);

        /// <summary>
        /// The form with only the result type named: the command reaches the picker as dynamic.
        /// </summary>
        TResult SendAndGetResult<TResult>(object command, XFunc<TResult, dynamic> getResult);
    }
}
