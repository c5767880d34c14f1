/*
 * Turns a 0–1 progress parameter into blink visibility by cutting the range into twice count
 * steps. Even steps show, odd steps hide, and any step at or past the end shows.
 */
using System;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class BlinkController
    {
        public const int DefaultBlinkCount = 5;
        
        private int doubleBlinkCount = DefaultBlinkCount * 2;

        public BlinkController()
        {
        }

        public BlinkController(int count)
        {
            doubleBlinkCount = count * 2;
        }

        public bool GetVisiblity(double parameter)
        {
            var step = (int)Math.Floor(parameter * doubleBlinkCount);

            return step == 0 || step >= doubleBlinkCount || step % 2 == 0;
        }
    }
}
