namespace SyroRex.Logging
{
    public interface ILogFactory
    {
        /// <summary>A log whose lines name T as their source.</summary>
        ILog Create<T>();
    }
}
