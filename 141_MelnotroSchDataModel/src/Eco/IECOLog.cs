/*
 * Declares a disposable log with Init taking a path, WriteLine and Finish.
 */
using System;

namespace Melnotro.Sch.DataModel.Eco
{
    public interface IECOLog : IDisposable
    {
        void Init(string path);
        void WriteLine(string text);
        void Finish();
    }
}
