/*
 * Models 2D points and axis-aligned rectangles, with Y growing upward so that a normal rectangle
 * has Top >= Bottom and Right >= Left. A new CoordRect starts in an undefined state whose sides
 * span the whole double range. IsUndefined recognises exactly those four values, and Extend
 * replaces them with the first real bounds and afterwards grows the box by min/max, which is how
 * callers build a union of bounding boxes.
 */
using System;


namespace CRLib
{
	class CoordPoint
	{
		public CoordPoint()
		{
			X = 0;
			Y = 0;
		}

		public CoordPoint(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }

		public override bool Equals(object obj)
		{
			CoordPoint pt = obj as CoordPoint;
			if (pt != null)
			{
				return (X == pt.X && Y == pt.Y);
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Multiplying X's hash before the XOR keeps (a, b) and (b, a) from always colliding,
			// and equal points hash alike because Equals compares the same two values.
			return unchecked((X.GetHashCode() * 397) ^ Y.GetHashCode());
		}

		public CoordPoint DeepCopy()
		{
			return new CoordPoint(X, Y);
		}
	}

	class CoordRect
	{
		public double Left { get; set; }
		public double Right { get; set; }
		public double Top { get; set; }
		public double Bottom { get; set; }

		public CoordRect()
		{
			// Sentinel values meaning no bounds yet; a rectangle given these four values
			// explicitly is also treated as undefined.
			Left = double.MinValue;
			Right = double.MaxValue;
			Top = double.MaxValue;
			Bottom = double.MinValue;
		}

		public CoordRect(double left, double right, double top, double bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public double Width
		{
			get { return Math.Abs(Left - Right); }
		}

		public double Height
		{
			get { return Math.Abs(Top - Bottom); }
		}

		public bool IsUndefined()
		{
			return Left == double.MinValue && Right == double.MaxValue && Top == double.MaxValue && Bottom == double.MinValue;
		}

		/// <summary>
		/// Example: Left 0, Right 10, Top 5, Bottom 0 extended by (-2, 3, 8, 1) becomes Left -2,
		/// Right 10, Top 8, Bottom 0.
		/// </summary>
		public void Extend(double left, double right, double top, double bottom)
		{
			if (IsUndefined())
			{
				Left = left;
				Right = right;
				Top = top;
				Bottom = bottom;
			}
			else
			{
				Left = Math.Min(Left, left);
				Right = Math.Max(Right, right);
				Top = Math.Max(Top, top);
				Bottom = Math.Min(Bottom, bottom);
			}
		}

		public void Extend(CoordRect rect)
		{
			// Skipping an undefined rect keeps its whole-range sentinel from swallowing the real
			// bounds.
			if (!rect.IsUndefined())
			{
				Extend(rect.Left, rect.Right, rect.Top, rect.Bottom);
			}
		}

		public void MoveBy(double x, double y)
		{
			Left += x;
			Right += x;
			Top += y;
			Bottom += y;
		}

		public bool IsCrossed(CoordRect rect)
		{
			// Two rectangles overlap unless one lies wholly above, below, left or right of the
			// other, so shared edges count as crossing.
			return !(Top < rect.Bottom || Bottom > rect.Top || Right < rect.Left || Left > rect.Right);
		}

		public bool IsIncluded(CoordPoint point)
		{
			return (point.X <= Right) && (point.X >= Left) && (point.Y <= Top) && (point.Y >= Bottom);
		}

		/// <summary>
		/// Moves the rectangle so its centre follows a rotation about center by angle, and the box
		/// stays axis-aligned. Only at exactly 90 or 270 are two opposite corners also turned 90
		/// about the new centre, so width and height trade places. Any other angle only translates
		/// the box.
		/// </summary>
		public void RotateBy(CoordPoint center, double angle)
		{
			CoordPoint offset = new CoordPoint((Right + Left) / 2, (Top + Bottom) / 2);

			double offsetX = offset.X;
			double offsetY = offset.Y;
			SDKImporter.Common.Geometry.GeometryUtils.RotatePoint(center.X, center.Y, angle, ref offsetX, ref offsetY);

			CoordPoint offsetNew = new CoordPoint(offsetX, offsetY);

			double dx = offsetNew.X - offset.X;
			double dy = offsetNew.Y - offset.Y;

			Left += dx;
			Right += dx;
			Top += dy;
			Bottom += dy;

			if ((angle == 90) || (angle == 270))
			{
				double top = Top;
				double bottom = Bottom;
				double left = Left;
				double right = Right;

				SDKImporter.Common.Geometry.GeometryUtils.RotatePoint(offsetNew.X, offsetNew.Y, 90, ref right, ref top);
				SDKImporter.Common.Geometry.GeometryUtils.RotatePoint(offsetNew.X, offsetNew.Y, 90, ref left, ref bottom);

				Top = top;
				Left = right;
				Bottom = bottom;
				Right = left;
			}
		}
	}
}
