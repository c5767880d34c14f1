/*
 * Progress record pairing a status value of type T with a clamped percentage and a message. The
 * setters are internal, so only the declaring assembly updates it.
 */
using System;

namespace SelsaRix.Importer.Model
{
    public class State<T> where T : struct, IConvertible
    {
        private int _progress;
        public T Type { get; internal set; }
        public int Progress
        {
            get => _progress;

            internal set
            {
                // Clamps to the range 0–100. For example, -5 stores 0 and 150 stores 100.
                if (value <= 0)
                {
                    _progress = 0;
                    return;
                }

                if (100 <= value)
                {
                    _progress = 100;
                    return;
                }
                _progress = value;
            }

        }
        public string Message { get; internal set; }

        public State()
        {
            Type = default(T);
            Progress = 0;
        }
    }
}
