/*
 * Stores the enabled flag and the direction of the X, Y and Z clip planes and packs them into the
 * six-bit code that ObjectsCutter sends to the viewer.
 */
namespace CSharpPlugin
{
    public class ObjectsCutterPlane
    {
        /// <summary>
        /// Until Set runs, every plane is disabled and has the Normal direction, the enum default.
        /// </summary>
        private bool clipPlaneXEnable;
        private Direction clipPlaneXDirection;
        private bool clipPlaneYEnable;
        private Direction clipPlaneYDirection;
        private bool clipPlaneZEnable;
        private Direction clipPlaneZDirection;

        public enum Direction
        {
            Normal = 0,
            Flipped = 1
        };

        public void Set(SectionViewPlaneOptions sectionViewPlaneXOptions,
                        SectionViewPlaneOptions sectionViewPlaneYOptions,
                        SectionViewPlaneOptions sectionViewPlaneZOptions)
        {

            // Only Enabled and Flipped are read from each options object, and none of the three
            // may be null.
            clipPlaneXEnable = sectionViewPlaneXOptions.Enabled;
            clipPlaneXDirection = sectionViewPlaneXOptions.Flipped ? Direction.Flipped : Direction.Normal;

            clipPlaneYEnable = sectionViewPlaneYOptions.Enabled;
            clipPlaneYDirection = sectionViewPlaneYOptions.Flipped ? Direction.Flipped : Direction.Normal;

            clipPlaneZEnable = sectionViewPlaneZOptions.Enabled;
            clipPlaneZDirection = sectionViewPlaneZOptions.Flipped ? Direction.Flipped : Direction.Normal;
        }

        public bool NoOnePlaneActive()
        {
            return !AtLeastOnePlaneActive();
        }

        /// <summary>
        /// True when any of the three planes is enabled, whatever its direction.
        /// </summary>
        public bool AtLeastOnePlaneActive()
        {
            return clipPlaneXEnable || clipPlaneYEnable || clipPlaneZEnable;
        }

        // |  X Enable  |   X Dir    |   Y Enable |   Y Dir    |  Z Enable  |   Z Dir    |
        // | 0b 1000 00 | 0b 0100 00 | 0b 0010 00 | 0b 0001 00 | 0b 0000 10 | 0b 0000 01 |
        // |    32      |     16     |      8     |      4     |      2     |      1     |

        public int GetFunctionCode()
        {
            // A direction bit is 1 when the plane is not flipped, and it is set even for a
            // disabled plane. For example, X enabled and unflipped, Y disabled and unflipped, and
            // Z enabled and flipped give 32+16+0+4+2+0 = 54.
            int code = 0;
            code += (clipPlaneXEnable ? 1 : 0) << 5;
            code += (clipPlaneXDirection == Direction.Normal ? 1 : 0) << 4;
            code += (clipPlaneYEnable ? 1 : 0) << 3;
            code += (clipPlaneYDirection == Direction.Normal ? 1 : 0) << 2;
            code += (clipPlaneZEnable ? 1 : 0) << 1;
            code += (clipPlaneZDirection == Direction.Normal ? 1 : 0) << 0;

            return code;
        }
    }
}
