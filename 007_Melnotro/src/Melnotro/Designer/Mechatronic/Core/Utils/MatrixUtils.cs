/*
 * Converts between the EDMD transformation record and a 4x4 DoubleMatrix. Rotation and scale
 * coefficients fill the upper 3x3 block with the first index naming the axis letter's second
 * position, and translation occupies the bottom row. The two methods read and write the same
 * positions, so a 3D record converted to a matrix and back keeps its values.
 */
using IdxSchema2;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Core.Utils;

public static class MatrixUtils
{
    public static DoubleMatrix ConvertToTransformationMatrix(EDMDTransformation transformation)
    {
        // Starting from identity means a 2D input keeps zz at 1 and all z couplings at 0, so z
        // passes through unchanged.
        var transformationMatrix = DoubleMatrix.Identity(4);

        // Coefficients are stored transposed relative to their names: xy goes to [1,0] and yx goes
        // to [0,1].
        transformationMatrix[0, 0] = transformation.xx;
        transformationMatrix[1, 0] = transformation.xy;
        transformationMatrix[0, 1] = transformation.yx;
        transformationMatrix[1, 1] = transformation.yy;

        // Only d3 transformations copy z terms, and each one only when present; missing terms keep
        // their identity values.
        if (transformation.TransformationType == IdxSchema2.EDMDTransformationType.d3)
        {
            if (transformation.xz.HasValue)
            {
                transformationMatrix[2, 0] = transformation.xz.Value;
            }
            if (transformation.yz.HasValue)
            {
                transformationMatrix[2, 1] = transformation.yz.Value;
            }
            if (transformation.zx.HasValue)
            {
                transformationMatrix[0, 2] = transformation.zx.Value;
            }

            if (transformation.zy.HasValue)
            {
                transformationMatrix[1, 2] = transformation.zy.Value;
            }

            if (transformation.zz.HasValue)
            {
                transformationMatrix[2, 2] = transformation.zz.Value;
            }
        }

        // The translations are read through .Value without a check, so tx, ty and tz must be
        // non-null even for 2D input.
        transformationMatrix[3, 0] = transformation.tx.Value;
        transformationMatrix[3, 1] = transformation.ty.Value;
        transformationMatrix[3, 2] = transformation.tz.Value;

        return transformationMatrix;
    }

    /// <summary>
    /// Always returns a d3 record with every z term marked as specified; for example, a matrix
    /// built from a 2D record with xx=yy=1 comes back with zz=1 and xz=yz=zx=zy=0.
    /// </summary>
    public static EDMDTransformation ConvertDoubleMatrixToTransformation(this DoubleMatrix transformationMatrix)
    {
        var result = new EDMDTransformation
        {
            xx = transformationMatrix[0, 0],
            xy = transformationMatrix[1, 0],
            xz = transformationMatrix[2, 0],
            yx = transformationMatrix[0, 1],
            yy = transformationMatrix[1, 1],
            yz = transformationMatrix[2, 1],
            zx = transformationMatrix[0, 2],
            zy = transformationMatrix[1, 2],
            zz = transformationMatrix[2, 2],
            tx = new EDMDLengthProperty{Value = transformationMatrix[3, 0]},
            ty = new EDMDLengthProperty{Value = transformationMatrix[3, 1]},
            tz = new EDMDLengthProperty{Value = transformationMatrix[3, 2]},
            TransformationType = IdxSchema2.EDMDTransformationType.d3,
            xzSpecified = true,
            yzSpecified = true,
            zxSpecified = true,
            zySpecified = true,
            zzSpecified = true,
        };

        return result;
    }
}
