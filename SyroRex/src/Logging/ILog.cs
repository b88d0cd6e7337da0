/*
 * Minimal logging contract: informational messages and exceptions.
 */
using System;

namespace SyroRex.Logging
{
    public interface ILog
    {
        void Info(string message);

        void Error(Exception exception);
    }
}
