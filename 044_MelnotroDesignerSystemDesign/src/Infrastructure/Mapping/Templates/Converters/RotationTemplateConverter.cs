/*
 * Turns a template primitive's rotation into the board's orthogonal rotation, mapping each quarter
 * turn to the counterclockwise value of the same angle.
 */
using System;
using Melnotro.Designer.Templates.Primitives;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Templates.Converters
{
    public class RotationTemplateConverter
    {
        public static OrthogonalRotation Convert(TemplatePrimitiveRotation primitiveRotation)
        {
            switch (primitiveRotation)
            {
                case TemplatePrimitiveRotation.Rotate0: return OrthogonalRotation.Ccw0;
                case TemplatePrimitiveRotation.Rotate90: return OrthogonalRotation.Ccw90;
                case TemplatePrimitiveRotation.Rotate180: return OrthogonalRotation.Ccw180;
                case TemplatePrimitiveRotation.Rotate270: return OrthogonalRotation.Ccw270;
                // Unlike the line style and thickness converters, an unknown rotation is not given
                // a default; it throws with the bad value attached.
                default: throw new ArgumentOutOfRangeException(nameof(primitiveRotation), primitiveRotation, null);
            }
        }
    }
}
