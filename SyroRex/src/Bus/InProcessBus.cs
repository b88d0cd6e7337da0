using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SyroRex.Delegates;
using SyroRex.Logging;

namespace SyroRex.Bus
{
    /// <summary>
    /// The program's one bus, for commands and events alike. Register finds every
    /// ICommandHandler&lt;T&gt; and IEventHandler&lt;T&gt; an object implements, explicitly implemented ones
    /// included. A command or event goes, on the caller's thread, to every handler registered for
    /// its type, in the order they were registered.
    /// </summary>
    public class InProcessBus : ICommandSender, IEventPublisher
    {
        private readonly object _lock = new object();
        private readonly List<Registration> _registrations = new List<Registration>();
        private readonly ILog _log;

        private class Registration
        {
            public object Handler;
            public Type HandlerInterface;
            public Type MessageType;
        }

        public InProcessBus(ILogFactory logFactory)
        {
            _log = logFactory.Create<InProcessBus>();
        }

        public void Register(object handler)
        {
            var found = handler.GetType().GetInterfaces()
                .Where(i => i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(ICommandHandler<>) || i.GetGenericTypeDefinition() == typeof(IEventHandler<>)))
                .Select(i => new Registration { Handler = handler, HandlerInterface = i, MessageType = i.GetGenericArguments()[0] });
            lock (_lock)
            {
                foreach (var registration in found)
                {
                    if (!_registrations.Any(r => r.Handler == handler && r.HandlerInterface == registration.HandlerInterface))
                        _registrations.Add(registration);
                }
            }
        }

        public void Unregister(object handler)
        {
            lock (_lock)
            {
                _registrations.RemoveAll(r => r.Handler == handler);
            }
        }

        public void Send<TCommand>(TCommand command)
        {
            if (Dispatch(command, typeof(ICommandHandler<>)) == 0)
                _log.Info("No handler for command " + command.GetType().FullName);
        }

        public TResult SendAndGetResult<TResult, TCommand>(TCommand command, XFunc<TResult, TCommand> getResult)
        {
            if (Dispatch(command, typeof(ICommandHandler<>)) == 0)
                throw new InvalidOperationException("No handler for command " + command.GetType().FullName);
            return getResult(command);
        }

        public TResult SendAndGetResult<TResult>(object command, XFunc<TResult, dynamic> getResult)
        {
            return SendAndGetResult<TResult, object>(command, m => getResult(m));
        }

        public void Publish<TEvent>(TEvent @event)
        {
            if (Dispatch(@event, typeof(IEventHandler<>)) == 0)
                _log.Info("No handler for event " + @event.GetType().FullName);
        }

        /// <summary>
        /// Runs the message through every handler of its runtime type and returns how many ran.
        /// An exception from a handler goes to the sender as it is.
        /// </summary>
        private int Dispatch(object message, Type handlerDefinition)
        {
            var handlerInterface = handlerDefinition.MakeGenericType(message.GetType());
            List<Registration> handlers;
            lock (_lock)
            {
                handlers = _registrations.Where(r => r.HandlerInterface == handlerInterface).ToList();
            }
            var handle = handlerInterface.GetMethod("Handle");
            foreach (var registration in handlers)
            {
                try
                {
                    handle.Invoke(registration.Handler, new[] { message });
                }
                catch (TargetInvocationException ex)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
            return handlers.Count;
        }
    }
}
