/*
 * Animates a free 3D body between two transformations, blending translation, rotation and scale on
 * each axis linearly with progress t.
 */
using Melnotro.Designer.Mechatronic.ChangeIndication;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;

namespace Melnotro.Designer.Mechatronic.Core
{
    public class Free3DBodyController : IndicationController<BodyTransformation>
    {
        public Free3DBodyController(BodyTransformation start, BodyTransformation finish)
            : base(start, finish)
        {
        }

        protected override BodyTransformation Interpolate(double t)
        {
            var negativeT = 1 - t;

            // Translations truncate to int while rotations and scales stay double; values blend as
            // plain numbers, so a rotation from 350 to 10 at t 0.5 gives 180, and a scale from 1
            // to 2 at t 0.25 gives 1.25.
            return new BodyTransformation((int)(Start.TranslationX * negativeT + Finish.TranslationX * t),
                                          (int)(Start.TranslationY * negativeT + Finish.TranslationY * t),
                                          (int)(Start.TranslationZ * negativeT + Finish.TranslationZ * t),
                                          Start.RotationX * negativeT + Finish.RotationX * t,
                                          Start.RotationY * negativeT + Finish.RotationY * t,
                                          Start.RotationZ * negativeT + Finish.RotationZ * t,
                                          Start.ScaleX * negativeT + Finish.ScaleX * t,
                                          Start.ScaleY * negativeT + Finish.ScaleY * t,
                                          Start.ScaleZ * negativeT + Finish.ScaleZ * t);
        }
    }
}
