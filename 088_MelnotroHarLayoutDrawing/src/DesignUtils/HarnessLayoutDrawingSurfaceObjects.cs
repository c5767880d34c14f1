/*
 * Surface objects sized to the document, whose section containment test is overridden to report no
 * point object as inside any section.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;

namespace Melnotro.Har.LayoutDrawing.DesignUtils
{
	public class HarnessLayoutDrawingSurfaceObjects : SurfaceObjects
	{
		public HarnessLayoutDrawingSurfaceObjects(int documentSizeX, int documentSizeY)
			: base(documentSizeX, documentSizeY)
		{
		}

		/// <summary>
		/// Always returns false and never assigns pointObjectLocation.
		/// </summary>
		protected override bool DoesSectionContainPointObject(ISection section, object pointObject, Layer2Id pointSubObjectId, ref Point? pointObjectLocation)
		{
			return false;
		}
	}
}
