/*
 * A spatial index for a wiring diagram that adds a quad tree of Id-tagged boxes covering the
 * document to the base surface objects. Boxes are added and removed by Id. Sections or boxes near
 * a given region are looked up through an Id-to-object provider, using the base proximity delta.
 * Clear empties both structures.
 */
using Melnotro.Sch.Base.DesignUtils;
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.DesignUtils;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Design;
using System;
using System.Collections.Generic;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    public class HarnessWiringDiagramSurfaceObjects : SurfaceObjects
    {
        private readonly QuadTree<SurfaceBox<Layer2Id>> boxes;

        public HarnessWiringDiagramSurfaceObjects(int documentSizeX, int documentSizeY)
            : base(documentSizeX, documentSizeY)
        {
            // The tree spans the whole document, from the origin to the given size.
            boxes = new QuadTree<SurfaceBox<Layer2Id>>(0, 0, documentSizeX, documentSizeY);
        }

        public void AddBox(Box2 box, Layer2Id objectId)
        {
            SurfaceObjectsUtils.AddBox(boxes, box, objectId);
        }

        public void RemoveBox(Box2 box, Layer2Id objectId)
        {
            SurfaceObjectsUtils.RemoveBox(boxes, box, objectId);
        }

        public override void Clear()
        {
            base.Clear();
            boxes.Clear();
        }

        protected override bool DoesSectionContainPointObject(ISection section, object pointObject, Layer2Id pointSubObjectId, ref Point? pointObjectLocation)
        {
            // Always false, so no point object is ever reported as lying on a section.
            return false;
        }

        public IEnumerable<T> GetSections<T>(Box2 box, Func<Layer2Id, IdentifiableObject> dataProvider) where T : IdentifiableObject
        {
            return SurfaceObjectsUtils.GetSections<T, Layer2Id, IdentifiableObject>(Sections, box, dataProvider, ProximityDelta);
        }

        /// <summary>
        /// Looks up boxes near the section in the quad tree, with Ids turned into objects by the
        /// provider.
        /// </summary>
        public IEnumerable<T> GetBoxes<T>(ISection section, Func<Layer2Id, IdentifiableObject> dataProvider) where T : IdentifiableObject
        {
            return SurfaceObjectsUtils.GetBoxes<T, Layer2Id, IdentifiableObject>(boxes, section, dataProvider, ProximityDelta);
        }
    }
}
