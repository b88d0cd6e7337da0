using System;

namespace SyroRex.Exceptions
{
    /// <summary>
    /// A failure whose message is meant for the user: it is shown as it is, and not logged.
    /// </summary>
    public class BizException : Exception
    {
        public BizException(string message) : base(message)
        {
        }
    }
}
