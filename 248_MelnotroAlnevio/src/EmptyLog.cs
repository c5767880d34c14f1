/*
 * ILog implementation whose methods all do nothing, so every message passed to it is discarded.
 */
using System;

namespace Melnotro.Alnevio
{
    class EmptyLog : ILog
    {
        public void Debug(string text)
        {
        }

        public void Error(string text)
        {
        }

        public void Error(string text, Exception ex)
        {
        }


        public void Info(string text)
        {
        }

        public void Trace(string text)
        {
        }
    }
}
