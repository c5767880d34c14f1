/*
 * Offers error and warning logging calls that take a message, an exception, or both.
 */
using System;

namespace TaskingPinMapper.Common
{
    public class LogWritter
    {
        public void Error(string msg, Exception ex)
        {
        }

        public void Error(Exception ex)
        {
        }

        public void Error(string msg)
        {
        }

        public void Warning(string msg)
        {
        }

    }
}
