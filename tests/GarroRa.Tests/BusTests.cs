/*
 * Pins down how InProcessBus behaves. Commands reach the registered handlers and the sender reads
 * the result off the command object, and events reach every registered event handler. Registering
 * the same instance twice delivers to it once, and unregistering stops delivery. Without a handler
 * SendAndGetResult throws while Send and Publish only log, and a handler's exception reaches the
 * sender unchanged. Each test gets a new bus that logs to its own temp file, removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SyroRex.Bus;
using SyroRex.Logging;
using Xunit;

namespace GarroRa.Tests
{
    public class BusTests : IDisposable
    {
        private readonly string _logFile = Path.Combine(Path.GetTempPath(), "bus-" + Guid.NewGuid() + ".log");
        private readonly InProcessBus _bus;

        public BusTests()
        {
            _bus = new InProcessBus(new FileLogFactory(_logFile));
        }

        public void Dispose()
        {
            if (File.Exists(_logFile)) File.Delete(_logFile);
        }

        /// <summary>
        /// The handler writes ReturnSum into the command itself, and that field is how the result
        /// gets back to the sender.
        /// </summary>
        public class AddCommand { public int A, B; public int ReturnSum; }
        public class ChangedEvent { public string Name; }

        class Adder : ICommandHandler<AddCommand>
        {
            public void Handle(AddCommand command) { command.ReturnSum = command.A + command.B; }
        }

        /// <summary>Handles both message kinds through explicit implementations, as the panes do.</summary>
        class Pane : ICommandHandler<AddCommand>, IEventHandler<ChangedEvent>
        {
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// Explicit implementations mean the bus has to reach handlers through the interfaces,
            /// not through public methods.
            /// </summary>
            void ICommandHandler<AddCommand>.Handle(AddCommand command) { Seen.Add("add"); }
            void IEventHandler<ChangedEvent>.Handle(ChangedEvent e) { Seen.Add("changed " + e.Name); }
        }

        [Fact]
        public void CommandReachesItsHandlerAndTheResultComesBack()
        {
            _bus.Register(new Adder());
            Assert.Equal(5, _bus.SendAndGetResult(new AddCommand { A = 2, B = 3 }, m => m.ReturnSum));
            // The overloads with explicit type arguments must give the same result as the inferred
            // one.
            Assert.Equal(7, _bus.SendAndGetResult<int, AddCommand>(new AddCommand { A = 3, B = 4 }, m => m.ReturnSum));
            Assert.Equal(9, _bus.SendAndGetResult<int>(new AddCommand { A = 4, B = 5 }, m => m.ReturnSum));
        }

        [Fact]
        public void EveryRegisteredHandlerGetsTheMessageAndUnregisteredOnesNothing()
        {
            var first = new Pane();
            var second = new Pane();
            _bus.Register(first);
            _bus.Register(second);
            // first is registered twice yet sees each message once, so a second registration of
            // the same instance adds nothing.
            _bus.Register(first);
            _bus.Send(new AddCommand());
            _bus.Publish(new ChangedEvent { Name = "a" });
            _bus.Unregister(second);
            _bus.Publish(new ChangedEvent { Name = "b" });

            Assert.Equal(new[] { "add", "changed a", "changed b" }, first.Seen);
            Assert.Equal(new[] { "add", "changed a" }, second.Seen);
        }

        [Fact]
        public void WithoutAHandlerSendAndGetResultFailsNamingTheCommandAndSendIsLogged()
        {
            var ex = Assert.Throws<InvalidOperationException>(() => _bus.SendAndGetResult(new AddCommand(), m => m.ReturnSum));
            Assert.Contains(typeof(AddCommand).FullName, ex.Message);

            _bus.Send(new AddCommand());
            _bus.Publish(new ChangedEvent());
            // The log file is the one the bus's FileLogFactory writes to, so the messages can be
            // checked word for word.
            var log = File.ReadAllText(_logFile);
            Assert.Contains("No handler for command " + typeof(AddCommand).FullName, log);
            Assert.Contains("No handler for event " + typeof(ChangedEvent).FullName, log);
        }

        [Fact]
        public void AHandlersExceptionReachesTheSenderAsItIs()
        {
            var thrower = new Thrower();
            _bus.Register(thrower);
            // The exception keeps its type and message, so it is not wrapped on the way back to
            // the sender.
            var ex = Assert.Throws<SyroRex.Exceptions.BizException>(() => _bus.Send(new AddCommand()));
            Assert.Equal("名称不能为空", ex.Message);
        }

        class Thrower : ICommandHandler<AddCommand>
        {
            public void Handle(AddCommand command) { throw new SyroRex.Exceptions.BizException("名称不能为空"); }
        }
    }
}
