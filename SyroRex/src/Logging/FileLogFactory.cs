using System;
using System.IO;

namespace SyroRex.Logging
{
    /// <summary>
    /// Writes every log's lines, from any thread, to one file: a line per entry with the time,
    /// the level and the source type, and an exception's full text after it.
    /// </summary>
    public class FileLogFactory : ILogFactory
    {
        private readonly string _logFilePath;
        private readonly object _writeLock = new object();

        public FileLogFactory(string logFilePath)
        {
            _logFilePath = logFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(logFilePath)));
        }

        public ILog Create<T>()
        {
            return new FileLog(this, typeof(T).FullName);
        }

        private void Write(string level, string source, string text)
        {
            var line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}{4}", DateTime.Now, level, source, text, Environment.NewLine);
            lock (_writeLock)
            {
                File.AppendAllText(_logFilePath, line);
            }
        }

        private class FileLog : ILog
        {
            private readonly FileLogFactory _factory;
            private readonly string _source;

            public FileLog(FileLogFactory factory, string source)
            {
                _factory = factory;
                _source = source;
            }

            public void Info(string message)
            {
                _factory.Write("INFO", _source, message);
            }

            public void Error(Exception exception)
            {
                _factory.Write("ERROR", _source, exception.ToString());
            }
        }
    }
}
