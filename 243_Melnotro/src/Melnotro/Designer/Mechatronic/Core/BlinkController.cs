/*
 * Maps animation progress from 0 to 1 onto on/off visibility for a set number of blinks.
 */
namespace Melnotro.Designer.Mechatronic.Core
{
    using System;

    public class BlinkController
    {
        public const int DefaultBlinkCount = 5;

        private int doubleBlinkCount = DefaultBlinkCount * 2;

        public BlinkController()
        {
        }

        public BlinkController(int count)
        {
            this.doubleBlinkCount = count * 2;
        }

        public bool GetVisiblity(double parameter)
        {
            var blink = (int)Math.Floor(parameter * this.doubleBlinkCount);

            // Each blink takes two slots: with 5 blinks, parameter 0.15 falls in slot 1 and hides,
            // while even slots and slots past the end show.
            return blink == 0 || blink >= this.doubleBlinkCount || blink % 2 == 0;
        }
    }
}
