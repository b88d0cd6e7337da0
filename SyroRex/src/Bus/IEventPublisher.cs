namespace SyroRex.Bus
{
    /// <summary>Hands an event to every handler registered for its type.</summary>
    public interface IEventPublisher
    {
        void Publish<TEvent>(TEvent @event);
    }
}
