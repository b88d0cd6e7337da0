/*
 * Contract for a handler that reacts to one event of type TEvent.
 */
namespace SyroRex.Bus
{
    public interface IEventHandler<TEvent>
    {
        void Handle(TEvent @event);
    }
}
