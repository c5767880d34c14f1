/*
 * Event data holding an X and Y pair that is fixed at construction and read-only to handlers.
 */
using System;

namespace PDNAnalyzer.WPF.PickProbe
{
    public class MouseHookEventArgs : EventArgs
    {
        public int X { get; private set; }
        public int Y { get; private set; }

        public MouseHookEventArgs(int x, int y)
        {
            X = x;
            Y = y;
        }
    }
}
