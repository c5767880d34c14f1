/*
 * Extension helpers over the schematic server API. They reach the SCH server module and open
 * documents by path, and they lazily iterate child objects with an optional object-kind filter.
 * They also find a project document's full path and turn polygons, polylines and pins into text,
 * segments and points. Getting the server and opening a document throw when nothing comes back,
 * while the searching helpers return null instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TeldeZa.Geometry;
using TeldeZa.Sch.Converters;
using RT_ClientServerInterface;
using RT_Workspace;
using rt_basic;
using Rt_Schematic;

namespace TeldeZa.Sch
{
    public static class Helper
    {
        public static Point ToPoint(this TLocation location) => new Point(location.X, location.Y);

        /// <summary>
        /// Throws when the module is missing or does not implement the schematic server interface.
        /// </summary>
        public static ISch_ServerInterface GetSchServer(this IClient client) =>
            client.GetServerModuleByName("SCH") is ISch_ServerInterface server ? server : throw new Exception("Failed to get SCH server");

        /// <summary>
        /// A null result from the client becomes an exception that names the path.
        /// </summary>
        public static IServerDocument OpenNewSchDocument(this IClient client, string documentPath) =>
            client.OpenNewDocument("SCH", documentPath, string.Empty, false) ?? throw new Exception($"Could not open document \"{documentPath}\"");

        public static ISch_Document GetSchDocument(this ISch_ServerInterface schServer, string documentPath) => 
            schServer.GetSchDocumentByPathWrapped(documentPath);

        /// <summary>
        /// Runs lazily, so nothing happens until enumeration starts, not even the null check. An
        /// empty objectIds array means no kind filter, so every object at the chosen depth is
        /// yielded.
        /// </summary>
        public static IEnumerable<ISch_BasicContainer> Iterate(this ISch_BasicContainer container, TIterationDepth depth, params TObjectId[] objectIds)
        {
            // An added or removed object has no other side: nothing to iterate there.
            if (container == null) yield break;

            // The finally below destroys this iterator when enumeration ends or the enumerator is
            // disposed, which foreach also does on an early break.
            var iterator = container.SchIterator_Create();

            try
            {
                if (objectIds.Length > 0)
                {
                    var objectSet = new TObjectSet(objectIds);

                    iterator.AddFilter_ObjectSet(ref objectSet);
                }

                iterator.SetState_IterationDepth(depth);

                for (var item = iterator.FirstSchObject(); item != null; item = iterator.NextSchObject())
                {
                    yield return item;
                }
            }
            finally
            {
                container.SchIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// If a caller passes an explicit null array, it gets the unfiltered iteration.
        /// </summary>
        public static IEnumerable<ISch_BasicContainer> IterateFirstLevel(this ISch_BasicContainer container, params TObjectId[] objectIds) =>
            Iterate(container, TIterationDepth.eIterateFirstLevel, objectIds ?? Array.Empty<TObjectId>());

        public static IEnumerable<ISch_BasicContainer> IterateAllLevels(this ISch_BasicContainer container, params TObjectId[] objectIds) =>
            Iterate(container, TIterationDepth.eIterateAllLevels, objectIds ?? Array.Empty<TObjectId>());

        /// <summary>
        /// Matches file names with a case-sensitive ordinal comparison and returns the full path of
        /// the first match, or null if no logical document matches.
        /// </summary>
        public static string GetDocumentFullPath(this IProject project, string documentFileName)
        {
            var documentCount = project.DM_LogicalDocumentCount();

            for (var i = 0; i < documentCount; i++)
            {
                var document = project.DM_LogicalDocuments(i);

                if (string.Equals(document.DM_FileName(), documentFileName))
                {
                    return document.DM_FullPath();
                }
            }

            return null;
        }

        /// <summary>
        /// Vertex indices are 1-based here, and each vertex's converted text is appended with no
        /// separator. Because instance members win over extensions, polygon.ToString() binds to
        /// object.ToString, so this must be called as Helper.ToString(polygon).
        /// </summary>
        public static string ToString(this ISch_Polygon polygon)
        {
            var vertexCount = polygon.GetState_VerticesCount();
            var builder = new System.Text.StringBuilder();

            for (var i = 1; i <= vertexCount; i++)
            {
                var location = polygon.GetState_Vertex(i);

                builder.Append(SchLocationConverter.ToString(location));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Pairs vertex i with vertex i+1 over 1-based indices, so n vertices give n-1 segments,
        /// and zero or one vertex gives an empty list. For example, vertices A, B, C give the
        /// segments AB and BC.
        /// </summary>
        public static IEnumerable<Segment> ToSegmentList(this ISch_BasicPolyline line)
        {
            var vertexCount = line.GetState_VerticesCount();
            var result = new List<Segment>();

            for (var i = 1; i < vertexCount; i++)
            {
                var from = line.GetState_Vertex(i).ToPoint();
                var to = line.GetState_Vertex(i + 1).ToPoint();

                result.Add(new Segment(from, to));
            }

            return result;
        }

        public static IEnumerable<ISch_Pin> GetPins(this ISch_Component component)
        {
            var componentDisplayMode = component.GetState_DisplayMode();

            // Keeps only the pins whose owner display mode equals the component's current display
            // mode.
            return component.IterateFirstLevel(TObjectId.ePin).OfType<ISch_Pin>().Where(p => p.GetState_OwnerPartDisplayMode() == componentDisplayMode);
        }

        /// <summary>
        /// Moves from the pin's location by its length along its orientation. A pin at (100, 200)
        /// with length 30 and eRotate90 gives (100, 230). Any other orientation value leaves the
        /// location unchanged.
        /// </summary>
        public static Point GetLocation(this Rt_Schematic.ISch_Pin pin)
        {
            var location = pin.GetState_Location().ToPoint();

            switch (pin.GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    location.X += pin.GetState_PinLength();
                    break;
                case TRotationBy90.eRotate180:
                    location.X -= pin.GetState_PinLength();
                    break;
                case TRotationBy90.eRotate90:
                    location.Y += pin.GetState_PinLength();
                    break;
                case TRotationBy90.eRotate270:
                    location.Y -= pin.GetState_PinLength();
                    break;
            }

            return location;
        }

        /// <summary>
        /// Returns null when the label is not a hyperlink.
        /// </summary>
        public static string GetUrl(this ISch_Label label) => ((label as ISch_Hyperlink)?.GetState_Url());
    }
}
