/*
 * Holds the geometry model of a Zuken schematic: points, point lists, page bounds, display
 * transforms, shapes and named cells. Each shape reports a bounding CoordRect through Rect(). The
 * list types build a union of their members' boxes starting from an undefined CoordRect, so an
 * empty list yields a rect for which IsUndefined is true. Pt keeps its coordinates in a private
 * CoordPoint, and SCHCellList indexes cells by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CRLib.Shapes;

using SCH;

namespace CRLib.SCH
{
	/// <summary>
	/// Represents point on field of Zuken Scheme file
	/// </summary>

	class Pt
	{
		private CoordPoint Point { get; set; }
		public double X
		{
			get { return Point.X; }
			set { Point.X = value; }
		}

		public double Y
		{
			get { return Point.Y; }
			set { Point.Y = value; }
		}

		public Pt(double x, double y)
		{
			Point = new CoordPoint(x, y);
		}

		public void MoveBy(double x, double y)
		{
			X += x;
			Y += y;
		}

		public override string ToString()
		{
			return string.Format("Pt in [{0}, {1}]", X, Y);
		}

		public CoordRect Rect()
		{
			// The box has zero size, so extending a union with it just widens the union to include
			// this point.
			return new CoordRect(X, X, Y, Y);
		}

		public Pt DeepCopy()
		{
			return new Pt(X, Y);
		}

		public override bool Equals(object obj)
		{
			Pt other = obj as Pt;
			if (other == null)
			{
				return false;
			}

			return X == other.X && Y == other.Y;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public bool IsEmpty()
		{
			// A point exactly at the origin also counts as empty.
			return X == 0 && Y == 0;
		}
	}

	class PtList : List<Pt>
	{
		public CoordRect Rect()
		{
			CoordRect rect = new CoordRect();
			foreach (var pt in this)
			{
				rect.Extend(pt.Rect());
			}
			return rect;
		}
	}

	class PageSize
	{
		public Pt Pt1 { get; set; }
		public Pt Pt2 { get; set; }

		public double GetWidth()
		{
			// Width and height are signed, so they are negative when Pt2 lies left of or below
			// Pt1.
			return Pt2.X - Pt1.X;
		}

		public double GetHeight()
		{
			return Pt2.Y - Pt1.Y;
		}

		public bool IsFullyInclude(CoordRect rect)
		{
			// Assumes Pt1 is the lower-left and Pt2 the upper-right page corner; a rectangle
			// touching the border still counts as inside.
			return (rect.Left >= Pt1.X) && (rect.Bottom >= Pt1.Y) && (rect.Right <= Pt2.X) && (rect.Top <= Pt2.Y);
		}

	}
	
	/// <summary>
	/// Represents display block with origin point as parameter
	/// </summary>
	abstract class Display
	{
		public SchOrientation Orientation { get; set; }
		public Pt Origin { get; set; }
	}

	/// <summary>
	/// Represents transform block in Zuken file (available in instance mode)
	/// </summary>
	class Transform : Display
	{
		public Pt ScaleX { get; set; }
		public Pt ScaleY { get; set; }
		public SCHSymmetricAxis Symmetric { get; set; }
	}

	/// <summary>
	/// Protective class used as base class for geometry primitives
	/// </summary>
	abstract class Geometry
	{
		public abstract CoordRect Rect();
	}

	class GeometryList : List<Geometry>
	{
		public CoordRect Rect()
		{
			CoordRect rect = new CoordRect();
			foreach (var geometry in this)
			{
				rect.Extend(geometry.Rect());
			}
			return rect;
		}
	}

	abstract class PointListGeometry : Geometry
	{
		public PtList PointList { get; private set; }

		protected PointListGeometry()
		{
			PointList = new PtList();
		}

		public override CoordRect Rect()
		{
			return PointList.Rect();
		}
	}

	class Polygon : PointListGeometry
	{
	}

	/// <summary>
	/// Represents line and polyline items
	/// </summary>
	class PathGeometry : PointListGeometry
	{
		public TLineStyle LineStyle { get; set; }

		public Pt StartPoint()
		{
			// Returns null when the list is empty; FinishPoint does the same.
			return PointList.FirstOrDefault();
		}

		public Pt FinishPoint()
		{
			return PointList.LastOrDefault();
		}

	}

	/// <summary>
	/// Represents arc or circle with Pt1, Pt2, Pt3 point parameters
	/// </summary>
	class Arc : Geometry
	{
		public Pt Pt1 { get; set; }
		public Pt Pt2 { get; set; }
		public Pt Pt3 { get; set; }

		public override CoordRect Rect()
		{
			// The box spans only the three defining points.
			CoordRect rect = new CoordRect();
			rect.Extend(Pt1.Rect());
			rect.Extend(Pt2.Rect());
			rect.Extend(Pt3.Rect());
			return rect;
		}	
	}

	/// <summary>
	/// Represents circle item
	/// </summary>
	class Circle : Geometry
	{
		public Pt Pt1 { get; set; }
		public Pt Pt2 { get; set; }

		public override CoordRect Rect()
		{
			// Treats Pt1 and Pt2 as the ends of a horizontal diameter: (0,0) and (4,0) give
			// halfWidth 2 and the box Left 0, Right 4, Top 2, Bottom -2.
			double halfWidth = (Pt2.X - Pt1.X) / 2;
			return new CoordRect(Math.Min(Pt1.X, Pt2.X), Math.Max(Pt1.X, Pt2.X), Math.Max(Pt1.Y - halfWidth, Pt2.Y + halfWidth), Math.Min(Pt1.Y - halfWidth, Pt2.Y + halfWidth));
		}		
	}

	/// <summary>
	/// Represents cell item used in "LIB" and "CELL" sub-blocks
	/// </summary>
	class SCHCell : SCHPrimitive
	{
		public string Rename { get; set; }
		public SchCellType CellType { get; set; }
		public SCHView View { get; set; }
		public SCHLibrary Library { get; private set; }

		public SCHCell(int tag, SCHLibrary library) :
			base (tag)
		{
			Library = library;
		}
	}

	class SCHCellList : Dictionary<string, SCHCell>
	{
		/// <summary>
		/// Returns false, and keeps any existing entry, for a null cell, an empty name or a name
		/// already present; unlike the two-argument Dictionary Add, it does not throw on a
		/// duplicate.
		/// </summary>
		public bool Add(SCHCell cell)
		{
			if (cell == null || string.IsNullOrEmpty(cell.Name))
			{
				return false;
			}

			if (ContainsKey(cell.Name))
			{
				return false;
			}

			Add(cell.Name, cell);
			return true;
		}

		public SCHCell FindByName(string name)
		{
			SCHCell result;
			// An unknown name yields null.
			if (!TryGetValue(name, out result))
				return null;

			return result;
		}

	}

}
