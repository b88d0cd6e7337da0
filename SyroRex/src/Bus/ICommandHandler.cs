/*
 * Contract for a handler that processes one command of type TCommand.
 */
namespace SyroRex.Bus
{
    public interface ICommandHandler<TCommand>
    {
        void Handle(TCommand command);
    }
}
