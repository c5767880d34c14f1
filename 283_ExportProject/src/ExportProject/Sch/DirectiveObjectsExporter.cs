/*
 * Turns directive objects on a schematic document into DirectiveObject DTOs for export. A document
 * iterator filtered to parameter sets, probes, no-ERC markers, compile masks and blankets supplies
 * objects to a loop. A switch on the object's id hands it to the matching private Export method,
 * which reads the object's location and kind-specific state into a Graphic DTO. Render order comes
 * from the caller's counter, and fonts for parameter text come through the shared
 * DesignReviewFontManager. The iterator is created and destroyed within one call, so no state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SCH;
using ExportProject.Utils;
using ExportProject.Sch.Dto;
using ExportProject.Sch.Dto.DirectiveObjects.Dto;
using ExportProject.Sch.Dto.DrawingObjects;

namespace ExportProject.Sch
{
    public class DirectiveObjectsExporter
    {
        /// <summary>
        /// Returns a list of DirectiveObject DTOs in iterator order. nextRenderOrder is invoked
        /// once per DTO built, so each built object takes the next value of the caller's counter.
        /// fontManager is passed through to parameter-set and probe export.
        /// </summary>
        public List<DirectiveObject> ExportDirectiveObjects(ISch_Document schDocument, System.Func<int> nextRenderOrder, DesignReviewFontManager fontManager)
        {
            List<DirectiveObject> directiveObjects = new List<DirectiveObject>();
            ISch_Iterator iterator = ISch_BasicContainerHelper.SchIterator_Create(schDocument);

            // Without an iterator there is nothing to walk or destroy, so the empty list goes back
            // right away.
            if (iterator == null)
            {
                return directiveObjects;
            }

            // Only these five object kinds reach the loop, because the set is applied as a filter
            // on the iterator below.
            TObjectSet objectSet = new TObjectSet {
                TObjectId.eParameterSet,
                TObjectId.eProbe,
                TObjectId.eNoERC,
                TObjectId.eCompileMask,
                TObjectId.eBlanket
            };

            ISch_IteratorHelper.AddFilter_ObjectSet(iterator, objectSet);
            // The as-cast gives null for anything that is not a graphical object. A null here or
            // from NextSchObject ends the loop.
            ISch_GraphicalObject schDirective = ISch_IteratorHelper.FirstSchObject(iterator) as ISch_GraphicalObject;

            while (schDirective != null)
            {
                TObjectId objectId = ISch_BasicContainerHelper.GetState_ObjectId(ISch_BasicContainerHelper.GetState_SchBasicContainer(schDirective));
                if (!objectId.Equals(TObjectId.eNote))
                {
                    schDirective = ISch_IteratorHelper.NextSchObject(iterator) as ISch_GraphicalObject;
                    continue;
                }
                // Id is a fresh GUID per object, whereas UniqueId and IdentifierString come from
                // the schematic object itself. Calling nextRenderOrder here consumes one value of
                // the shared counter for this object.
                DirectiveObject directiveObject = new DirectiveObject
                {
                    Id = Guid.NewGuid().ToString(),
                    UniqueId = schDirective.GetState_UniqueId(),
                    IdentifierString = schDirective.GetState_IdentifierString(),
                    BoundingBox = SchematicGraphicalObjectExporter.BoundingBoxGraphic(schDirective),
                    RenderOrder = nextRenderOrder(),
                };

                // Each case casts the object to its kind-specific interface and builds the
                // matching Graphic DTO. The no-ERC, compile-mask and blanket cases get no font
                // manager because their exporters read no text.
                switch (ISch_BasicContainerHelper.GetState_ObjectId(schDirective))
                {
                    case TObjectId.eParameterSet:
                        directiveObject.Graphic = ExportParameterSet(schDirective as ISch_ParameterSet, fontManager);
                        break;
                    case TObjectId.eProbe:
                        directiveObject.Graphic = ExportProbe(schDirective as ISch_Probe, fontManager);
                        break;
                    case TObjectId.eNoERC:
                        directiveObject.Graphic = ExportNoErc(schDirective as ISch_NoERC);
                        break;
                    case TObjectId.eCompileMask:
                        directiveObject.Graphic = ExportCompileMask(schDirective as ISch_CompileMask);
                        break;
                    case TObjectId.eBlanket:
                        directiveObject.Graphic = ExportBlanket(schDirective as ISch_Blanket);
                        break;
                    default:

                        break;
                }

                // The identifier is copied onto the Graphic as well as onto the wrapping
                // DirectiveObject, so both carry it.
                directiveObject.Graphic.IdentifierString = schDirective.GetState_IdentifierString();

                directiveObjects.Add(directiveObject);
                schDirective = (ISch_IteratorHelper.NextSchObject(iterator) as ISch_GraphicalObject);
            }
            // Destroying the iterator only after the loop keeps it valid for every NextSchObject
            // call. The ref parameter lets the helper update the caller's variable.
            ISch_BasicContainerHelper.SchIterator_Destroy(schDocument, ref iterator);
            return directiveObjects;
        }

        /// <summary>
        /// Collects the blanket's outline into a polygon. Vertex indices run from 1 to the vertex
        /// count inclusive, so a blanket with 4 vertices reads indices 1, 2, 3 and 4 in that order.
        /// </summary>
        private Blanket ExportBlanket(ISch_Blanket schBlanket)
        {
            List<PointDto> points = new List<PointDto>();
            for (int verticesCount = 1; verticesCount <= schBlanket.GetState_VerticesCount(); verticesCount++)
            {
                rt_basic.TLocation vertex = ISch_PolygonHelper.GetState_Vertex(schBlanket, verticesCount);
                points.Add(new PointDto { X = vertex.X, Y = vertex.Y });
            }
            // The blanket passes true as the second ParseStyle argument, where the compile mask
            // passes its own IsSolid state. It uses the small size string as the third argument.
            return new Blanket
            {
                X = ISch_GraphicalObjectHelper.GetState_Location(schBlanket).X,
                Y = ISch_GraphicalObjectHelper.GetState_Location(schBlanket).Y,
                LineStyle = ISch_BlanketHelper.GetState_LineStyle(schBlanket).ToString(),
                IsCollapsed = schBlanket.GetState_Collapsed(),
                IsTransparent = schBlanket.GetState_Transparent(),
                Polygon = new Sch.Dto.DrawingObjects.Polygon
                {
                    Points = points
                },
                Style = SchematicGraphicalObjectExporter.ParseStyle(schBlanket, true, TSize.eSmall.ToString())
            };
        }

        /// <summary>
        /// Exports a no-ERC marker's location, symbol, orientation and active state.
        /// </summary>
        private NoErc ExportNoErc(ISch_NoERC schNoErc)
        {
            // The size string given to ParseStyle depends on the symbol: the X symbol gets
            // eZeroSize and every other symbol gets eSmall.
            TSize size = ISch_NoERCHelper.GetSymbol(schNoErc).Equals(TNoERCSymbol.eNoERCSymbolX) ? TSize.eZeroSize : TSize.eSmall;
            return new NoErc
            {
                X = ISch_GraphicalObjectHelper.GetState_Location(schNoErc).X,
                Y = ISch_GraphicalObjectHelper.GetState_Location(schNoErc).Y,
                ErcSymbol = ISch_NoERCHelper.GetSymbol(schNoErc).ToString(),
                Orientation = ISch_NoERCHelper.GetOrientation(schNoErc).ToString(),
                IsActive = schNoErc.GetIsActive(),
                Style = SchematicGraphicalObjectExporter.ParseStyle(schNoErc, false, size.ToString()),
            };
        }

        /// <summary>
        /// Builds a ParameterSet DTO. ExportProbe also uses this method for the probe's own
        /// parameters.
        /// </summary>
        private ParameterSet ExportParameterSet(ISch_ParameterSet schParameterSet, DesignReviewFontManager fontManager)
        {
            // The full property list is exported once. The derived lists below hold the same
            // Property objects, picked by name, not copies.
            List<Property> properties = NetExporter.ExportProperties(schParameterSet, fontManager);
            // ClassNames and Rules keep the properties whose Name equals "ClassName" or "Rule"
            // exactly, by case-sensitive ordinal comparison. IsDiffPairSymbol needs a property
            // named "DifferentialPair" whose value is exactly "True"; a value of "true" or "1"
            // leaves it false.
            return new ParameterSet
            {
                Name = schParameterSet.GetState_Name(),
                Kind = ISch_ParameterSetHelper.GetState_Style(schParameterSet).ToString(),
                Orientation = ISch_ParameterSetHelper.GetState_Orientation(schParameterSet).ToString(),
                X = ISch_GraphicalObjectHelper.GetState_Location(schParameterSet).X,
                Y = ISch_GraphicalObjectHelper.GetState_Location(schParameterSet).Y,
                Properties = properties,
                ClassNames = properties.Where(property =>
                    "ClassName".Equals(property.Name)
                ).ToList(),
                Rules = properties.Where(property =>
                    "Rule".Equals(property.Name)
                ).ToList(),
                IsDiffPairSymbol = properties.Where(property =>
                    "DifferentialPair".Equals(property.Name) && "True".Equals(property.Value)
                ).Any(),
                Style = SchematicGraphicalObjectExporter.ParseStyle(schParameterSet, false, TSize.eSmall.ToString())
            };
        }

        /// <summary>
        /// Exports a probe by first exporting it as a parameter set, then wrapping that result with
        /// the probe's own location and orientation.
        /// </summary>
        private Probe ExportProbe(ISch_Probe schProbe, DesignReviewFontManager fontManager)
        {
            ParameterSet parameterSet = this.ExportParameterSet(schProbe, fontManager);
            // IsInstrumentProbe only checks that a property named "InstrumentProbe" exists and
            // does not read its value. The probe gets no Style of its own; the nested ParameterSet
            // carries one.
            return new Probe
            {
                X = ISch_GraphicalObjectHelper.GetState_Location(schProbe).X,
                Y = ISch_GraphicalObjectHelper.GetState_Location(schProbe).Y,
                Orientation = ISch_ParameterSetHelper.GetState_Orientation(schProbe).ToString(),
                ParameterSet = parameterSet,
                IsInstrumentProbe = parameterSet.Properties.Where(property =>
                    "InstrumentProbe".Equals(property.Name)
                ).Any()
            };
        }

        /// <summary>
        /// Exports a compile mask's location, collapsed and transparent flags and its rectangle.
        /// The ParseStyle call takes the mask's solid flag and its line width as a string.
        /// </summary>
        private CompileMask ExportCompileMask(ISch_CompileMask schCompileMask)
        {
            return new CompileMask
            {
                X = ISch_GraphicalObjectHelper.GetState_Location(schCompileMask).X,
                Y = ISch_GraphicalObjectHelper.GetState_Location(schCompileMask).Y,
                IsCollapsed = schCompileMask.GetState_Collapsed(),
                Rectangle = SchematicGraphicalObjectExporter.RectangleGraphics(schCompileMask),
                IsTransparent = schCompileMask.GetState_Transparent(),
                Style = SchematicGraphicalObjectExporter.ParseStyle(schCompileMask, schCompileMask.GetState_IsSolid(), ISch_RectangleHelper.GetState_LineWidth(schCompileMask).ToString()),
            };
        }
    }
}
