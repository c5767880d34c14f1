/*
 * Builds a board object's placement matrix from its location and rotation about Z, always at the
 * board's top Z. Unlike components, no Deepening and no bottom-side flip apply.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board
{
    using LinearAlgebra.Matricies;

    public static class BoardObjectExtensions
    {
        public static DoubleMatrix GetBoardObjectTransformation(this BoardObject boardObject, BoardZRange boardZRange)
        {
            var boardObjectZ = boardZRange.ZTop;
            var matrix = MathUtilities.GetTransformationMatrix(0, 0, boardObject.Rotation,
                boardObject.Location.X, boardObject.Location.Y, boardObjectZ);
            return matrix;
        }
    }
}
