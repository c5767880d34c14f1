using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel.Composition;
using System.Text;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Core.Utils;
using Exception = System.Exception;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IDesignExportService))]
    class DesignExportService : IDesignExportService
    {
        [Import] 
        private IErrorHandlingService errorHandlingService;
    
        private const string EcadSystemId = "ECAD_SYSTEM";
        private const string GlobalUnitLengthItemId = "LENGTH_UNIT_ITEM";
        private const string MessagesSource = "MESSAGES_SOURCE";

        private static IdxSchema2.EDMDHeader CreateHeader(string creatorSystem, BoardUnitType unit, string version, string projectType)
        {
            var res = new IdxSchema2.EDMDHeader() 
            {
                CreatorSystem = creatorSystem,
                GlobalUnitLength = GlobalUnitLengthItemId, 
                UserProperty = 
                [
                    UserSimpleProperty("IDX_VERSION", "6.0"),
                    UserSimpleProperty("PROJECT_TYPE", "MBA")
                ]
            };
            return res;
        }

        /// <summary>
        /// Builds the summary from the unit and the revision only. The design data parameter is not
        /// read.
        /// </summary>
        private static IdxSchema2.EDMDObject DesignSummary(IMbaDesignData designData, BoardUnitType unit, int revision)
        {
            var designSummaryData = new List<IdxSchema2.EDMDUserProperty>();
            designSummaryData.Add(UserSimpleProperty("IDX_DESIGN_UNITS", UnitString(unit)));
            designSummaryData.Add(UserSimpleProperty("IDX_DESIGN_REV", revision.ToString()));
            var designSummaryExtSrc = new IdxSchema2.EDMDExternalSource()
            {
                id = "DESIGN_SUMMARY_EXTERNAL_SOURCE",
                Name = "IDX_DESIGN_SUMMARY",
                UserProperty = designSummaryData.ToArray()
            };
            return designSummaryExtSrc;
        }
        
        private static IdxSchema2.EDMDObject EdmdLength(BoardUnitType unit)
        {
            return new IdxSchema2.EDMDUnitLength()
            {
                id = GlobalUnitLengthItemId,
                Fundamental = EDMDUnitLength(unit),
                FundamentalSpecified = true
            };
        }

        private static IdxSchema2.EDMDObject EdmdSystem()
        {
            return new IdxSchema2.EDMDSystem()
            {
                id = EcadSystemId,
                GlobalName = "Melnotro Designer"
            };
        }

        private static IdxSchema2.EDMDUserSimpleProperty UserSimpleProperty(string name, string value)
        {
            return new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() { SystemScope = EcadSystemId, ObjectName = name }],
                Value = value
            };
        }
        
        /// <summary>
        /// This mapping must stay in line with EDMDUnitLength and WriteLengthUnit, because the
        /// summary units and the fundamental unit describe the same values.
        /// </summary>
        private static string UnitString(BoardUnitType unit)
        {
            switch (unit)
            {
                case (BoardUnitType.Imperial):
                    return "IDX_DESIGN_SUMMARY_UNITS_MIL";
                case (BoardUnitType.Metric):
                    return "IDX_DESIGN_SUMMARY_UNITS_MM";
                case (BoardUnitType.Coord):
                    return "IDX_DESIGN_SUMMARY_UNITS_AD_COORD";
                default:
                    throw new Exception();
            }
        }

        private static IdxSchema2.EDMDUnitLengthFundamental EDMDUnitLength(BoardUnitType unit)
        {
            switch (unit)
            {
                case (BoardUnitType.Imperial):
                    return IdxSchema2.EDMDUnitLengthFundamental.mil;
                case (BoardUnitType.Metric):
                    return IdxSchema2.EDMDUnitLengthFundamental.mm;
                case (BoardUnitType.Coord):
                    // The native coordinate unit is declared as microinch, so values converted in
                    // this unit are read as microinches.
                    return IdxSchema2.EDMDUnitLengthFundamental.microinch;
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// Holes that have a unique id are named original designator @ unique id, so that holes
        /// sharing a designator still get distinct ids. For example, H1 with id 42 gives "H1@42".
        /// </summary>
        private static string GetExtendedDesignator(BoardHole hole)
        {
            if (String.IsNullOrEmpty(hole.UniqueID))
            {
                return hole.Designator;
            }
            return hole.OriginalDesignator + '@' + hole.UniqueID;
        }

        private void WriteMbaObject(List<IdxSchema2.EDMDObject> bodyItems, IMbaObject mbaObject)
        {
            // Every assembly item and its instance share the same fixed id, so several children
            // give repeated ids.
            var assemblyItem = new IdxSchema2.EDMDItem()
            {
                id = "MbaAssemblyExporter",
                ItemType = IdxSchema2.EDMDItemType.assembly,
                Name = mbaObject.Name,
                Description = mbaObject.ObjectKind.ToString(),
                UserProperty = GetProperties(mbaObject).ToArray(),
                ItemInstance = [GetMbaObjectInstances(mbaObject)]
            };
            bodyItems.Add(assemblyItem);
        }

        private IdxSchema2.EDMDItemInstance GetMbaObjectInstances(IMbaObject mbaObject)
        {
            return new IdxSchema2.EDMDItemInstance
            {
                id = "MbaAssemblyExporter",
                Transformation = mbaObject.Transform.ConvertDoubleMatrixToTransformation()
            };
        }

        /// <summary>
        /// Only body and PCB parts are supported. Any other kind raises an informational exception,
        /// which stops ExportMBADesign.
        /// </summary>
        private IEnumerable<IdxSchema2.EDMDUserProperty> GetProperties(IMbaObject mbaObject)
        {
            switch (mbaObject.ObjectKind)
            {
                case MbaObjectKind.BodyPart:
                    return MbaBodyPartProperties(mbaObject as IMbaPartBody);
                case MbaObjectKind.PcbPart:
                    return MbaPcbPartProperties(mbaObject as IMbaPartPcb);

                default:
                    throw new InformationMessageException(
                        $"Try export unsupported type of multiboard object: {mbaObject.ObjectKind}");
            }
        }

        private IEnumerable<IdxSchema2.EDMDUserProperty> MbaObjectProperties(IMbaObject mbaObject)
        {
            // UID, platform id and designator are written only when non-null. Nulls are left out
            // rather than written as empty values.
            if (mbaObject.UID != null)
                yield return UserSimpleProperty("UID", mbaObject.UID);
            
            if (mbaObject.PlatformID != null)
                yield return UserSimpleProperty("PlatformID", mbaObject.PlatformID);
            
            if (mbaObject.Designator != null)
                yield return UserSimpleProperty("Designator", mbaObject.Designator);
        }
        
        private IEnumerable<IdxSchema2.EDMDUserProperty> MbaBodyPartProperties(IMbaPartBody mbaPartBody)
        {
            foreach (var p in MbaObjectProperties(mbaPartBody))
                yield return p;

            yield return UserSimpleProperty("Title", mbaPartBody.Title);
            // ModelData must be non-null for a body part, or these lines throw when the properties
            // are enumerated.
            yield return UserSimpleProperty("ModelFileHash", mbaPartBody.ModelData.ModelFileHash);
            yield return UserSimpleProperty("ModelDisplayName", mbaPartBody.ModelData.ModelDisplayName);
            yield return UserSimpleProperty("ModelFileExtension", mbaPartBody.ModelData.ModelFileExtension);
            yield return UserSimpleProperty("ModelIdOnServer", mbaPartBody.ModelData.ModelIdOnServer);
            yield return UserSimpleProperty("IsEcadProvidesRaw3dModel", mbaPartBody.ModelData.IsEcadProvidesRaw3dModel ? bool.TrueString : bool.FalseString);
        }
        
        private IEnumerable<IdxSchema2.EDMDUserProperty> MbaPcbPartProperties(IMbaPartPcb mbaPartPcb)
        {
            foreach (var p in MbaObjectProperties(mbaPartPcb))
                yield return p;

            yield return UserSimpleProperty("Title", mbaPartPcb.Title);
            yield return UserSimpleProperty("ManagedProjectGuid", mbaPartPcb.ManagedProjectGuid);
            yield return UserSimpleProperty("ProjectRevisionGuid", mbaPartPcb.ProjectRevisionGuid);
        }

        private void WriteDesignSummary(IdxSchema2.EDMDUserProperty[] designSummaryProperties, List<IdxSchema2.EDMDObject> bodyItems)
        {
            var designSummaryExtSrc = new IdxSchema2.EDMDExternalSource()
            {
                id = "DESIGN_SUMMARY_EXTERNAL_SOURCE",
                Name = "IDX_DESIGN_SUMMARY",
                UserProperty = designSummaryProperties
            };
            bodyItems.Add(designSummaryExtSrc);
        }

        private void WriteDesignMessages(string[] messages, List<IdxSchema2.EDMDObject> bodyItems)
        {
            var designMessagesData = new List<IdxSchema2.EDMDUserProperty>();
            foreach (var message in messages)
            {
                WriteSummaryString(designMessagesData, MessagesSource, message);
            }
            var messagesExtSrc = new IdxSchema2.EDMDExternalSource()
            {
                id = MessagesSource,
                Name = MessagesSource,
                UserProperty = designMessagesData.ToArray()
            };
            bodyItems.Add(messagesExtSrc);
        }

        private void WriteBoardNameAndRevision(IDesignData boardData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties, int revision)
        {
            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName()
                            { 
                                SystemScope = EcadSystemId,
                                ObjectName = "IDX_DESIGN_FILE"
                            }],
                Value = boardData.DesignFileName
            });

            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() 
                            { 
                                SystemScope = EcadSystemId,
                                ObjectName = "IDX_DESIGN_SUMMARY_VARIANT_ID"
                            }],
                Value = boardData.DesignVariantId
            });

            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() 
                            { 
                                SystemScope = EcadSystemId,
                                ObjectName = "IDX_DESIGN_SUMMARY_VARIANT_NAME"
                            }],
                Value = boardData.DesignVariantName
            });

            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() 
                            { 
                                SystemScope = EcadSystemId,
                                ObjectName = "IDX_DESIGN_REV"
                            }],
                Value = revision.ToString()
            });
        }

        private void WriteBoardRFVersion(IDesignData boardData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() 
                            { 
                                SystemScope = EcadSystemId,
                                ObjectName = "IsRF20"
                            }],
                Value = boardData.IsRF20Design ? "1" : "0"
            });
        }

        private void WriteBoardColor(IDesignData boardData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName()
                            {
                                SystemScope = EcadSystemId,
                                ObjectName = "BoardColor"
                            }],
                Value = boardData.BoardColor.ToString(CultureInfo.InvariantCulture)
            });
        }

        private void WriteBoardCoreColor(IDesignData boardData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            if (!boardData.BoardCoreColor.HasValue)
                return;
            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName()
                            {
                                SystemScope = EcadSystemId,
                                ObjectName = "BoardCoreColor"
                            }],
                Value = boardData.BoardCoreColor.Value.ToString(CultureInfo.InvariantCulture)
            });
        }

        private void WriteBoardCoreOpacity(IDesignData boardData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            if (!boardData.BoardCoreOpacity.HasValue)
                return;
            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName()
                            {
                                SystemScope = EcadSystemId,
                                ObjectName = "BoardCoreOpacity"
                            }],
                Value = boardData.BoardCoreOpacity.Value.ToString(CultureInfo.InvariantCulture)
            });
        }

        private string GetBoardLayersString(List<BoardLayer> layers)
        {
            // The layers are serialized as a JSON array of contract objects. The reader is not
            // disposed, but the memory stream is.
            var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BoardLayerDataContract[]));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                var data = layers.Select(x => new BoardLayerDataContract(x)).ToArray();
                ser.WriteObject(ms, data);
                ms.Flush();
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return new System.IO.StreamReader(ms).ReadToEnd();
            }
        }

        private string GetBoardCopperLayersString(List<BoardCopperLayer> layers)
        {
            // Null copper layers give an empty string, not "[]".
            if (layers == null)
                return "";

            var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(BoardCopperLayerDataContract[]));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                var data = layers.Select(x=>new BoardCopperLayerDataContract(x)).ToArray();
                ser.WriteObject(ms, data);
                ms.Flush();
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return new System.IO.StreamReader(ms).ReadToEnd();
            }
        }

        private void WriteLengthUnit(IDesignData boardData, IdxSchema2.EDMDHeader header, List<IdxSchema2.EDMDObject> bodyItems, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        { 
            header.GlobalUnitLength = GlobalUnitLengthItemId;
            IdxSchema2.EDMDUnitLengthFundamental unitLengthValue;
            string unitString;
            switch (boardData.Unit)
            {
                case (BoardUnitType.Imperial):
                    unitLengthValue = IdxSchema2.EDMDUnitLengthFundamental.mil;
                    unitString = "IDX_DESIGN_SUMMARY_UNITS_MIL";
                    break;
                case (BoardUnitType.Metric):
                    unitLengthValue = IdxSchema2.EDMDUnitLengthFundamental.mm;
                    unitString = "IDX_DESIGN_SUMMARY_UNITS_MM";
                    break;
                case (BoardUnitType.Coord):
                    unitLengthValue = IdxSchema2.EDMDUnitLengthFundamental.microinch;
                    unitString = "IDX_DESIGN_SUMMARY_UNITS_AD_COORD";
                    break;
                default:
                    throw new Exception();
            }
            var unitLength = new IdxSchema2.EDMDUnitLength()
            {
                id = GlobalUnitLengthItemId,
                Fundamental = unitLengthValue,
                FundamentalSpecified = true
            };
            bodyItems.Add(unitLength);
            designSummaryProperties.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() 
                            { 
                                SystemScope = EcadSystemId, 
                                ObjectName = "IDX_DESIGN_UNITS" 
                            }],
                Value = unitString
            });
        }

        private void WriteIdxVersion(IdxSchema2.EDMDHeader header)
        {
            header.UserProperty = 
            [
                new IdxSchema2.EDMDUserSimpleProperty()
                {
                    Key = [new IdxSchema2.EDMDName() { SystemScope = EcadSystemId, ObjectName = "IDX_VERSION" }],
                    Value = "6.0"
                }
            ];
        }

        private void WriteSummaryString(List<IdxSchema2.EDMDUserProperty> summary, string propertyName, string propertyValue)
        {
            summary.Add(new IdxSchema2.EDMDUserSimpleProperty()
            {
                Key = [new IdxSchema2.EDMDName() { SystemScope = EcadSystemId, ObjectName = propertyName }],
                Value = propertyValue
            });
        }

        private void WriteSummaryBoardPoint(List<IdxSchema2.EDMDUserProperty> summary, string propertyName, BoardPoint point)
        {
            WriteSummaryString(summary, propertyName, point.ToString());
        }

        private void WriteCoordinateSystemTranslation(IDesignData collaborationData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            WriteSummaryBoardPoint(designSummaryProperties, "AD_COORDINATE_SYSTEM_TRANSLATION", collaborationData.CoordinateSystemTranslation);
        }

        private void WriteBoardOrigin(IDesignData collaborationData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            WriteSummaryBoardPoint(designSummaryProperties, "AD_BOARD_ORIGIN", collaborationData.BoardOrigin);
        }

        private void WriteBoardOffsetMcadToEcadOrigin(IDesignData collaborationData, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            WriteSummaryBoardPoint(designSummaryProperties, "AD_OFFSET_BOARD_ORIGIN_MCAD_TO_ECAD", collaborationData.BoardOffsetMcadToEcadOrigin);
        }

        private void WriteEdmdSystem(List<IdxSchema2.EDMDObject> bodyItems)
        {
            bodyItems.Add(new IdxSchema2.EDMDSystem()
            {
                id = EcadSystemId,
                GlobalName = "Melnotro Designer"
            });
        }

        private double CoordToUnit(IDesignData boardData, int value)
        {
            return CoordToUnit(boardData.Unit, value);
        }

        private double CoordToUnit(BoardUnitType unit, int value)
        {
            return measurementUnitsService.CoordToUnit(unit, value);
        }

        private string[] WriteComplexShapeGeometry(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, ComplexShape shape)
        {
            var shapeIdsList = new List<string>();
            var length = shape.Shapes.Length;

            for (int i = 0; i < length; i++)
            {
                try
                {
                    var curShape = shape.Shapes[i];
                    GeometricShape nextShape = null;
                    // The shape after the last one is the first one, so the end of the outline is
                    // joined back to its start. With a single shape, there is no following shape.
                    if (i < length - 1)
                    {
                        nextShape = shape.Shapes[i + 1];
                    }
                    else if (length > 1)
                    {
                        nextShape = shape.Shapes[0];
                    }
                    var shapeId = idPrefix + "_SHAPE_" + i;
                    var shapeIdString = WriteSimpleShape(boardData, bodyItems, shapeId, curShape, nextShape);
                    shapeIdsList.Add(shapeIdString);
                }
                catch (Exception exception)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_geometry_shape, shape.Shapes[i].ShapeType, exception.Message), exception);
                }
            }
            return shapeIdsList.ToArray();
        }

        private string WriteComplexShapeElement(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, int standoffHeight, int height, string[] geometryIds, IdxSchema2.EDMDShapeElementType shapeElementType)
        {
            // Ids are encoded because they become XML attribute values. The curve set and the
            // shape element share the encoded prefix.
            var solidPrefix = EncodeIllegalXmlChars(idPrefix);

            //Curve set
            var curveSetId = solidPrefix + "_CURVESET";
            var curveSet = new IdxSchema2.EDMDCurveSet2d()
            {
                id = curveSetId,
                ShapeDescriptionType = IdxSchema2.EDMDShapeDescriptionType.GeometricModel,
                LowerBound = new IdxSchema2.EDMDLengthProperty()
                {
                    Value = CoordToUnit(boardData, standoffHeight)
                },
                UpperBound = new IdxSchema2.EDMDLengthProperty()
                {
                    Value = CoordToUnit(boardData, height)
                }
            };

            // A null id list leaves the curve set without geometry. Via copper uses this when
            // actual geometry is suppressed.
            if (geometryIds != null)
                curveSet.DetailedGeometricModelElement = geometryIds.ToArray();

            bodyItems.Add(curveSet);

            //Shape element
            var shapeElementId = solidPrefix + "_SHAPE_ELEMENT";
            var shapeElement = new IdxSchema2.EDMDShapeElement()
            {
                id = shapeElementId,
                ShapeElementType = shapeElementType,
                ShapeElementTypeSpecified = true,
                DefiningShape = curveSetId
            };

            bodyItems.Add(shapeElement);
            return shapeElementId;
        }

        private string WriteShape(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, GeometricShape shape, int standoffHeight, int height, IdxSchema2.EDMDShapeElementType shapeElementType)
        {
            //Do convertion
            var complexShape = shape as ComplexShape;
            // Anything that is not a complex shape is wrapped, so every path goes through the same
            // geometry writer.
            if (complexShape == null)
            {
                complexShape = new ComplexShape {Shapes = [shape]};
            }

            //Do curve ids
            var geometryIds = WriteComplexShapeGeometry(boardData, bodyItems, idPrefix, complexShape);

            //Do shape element
            return WriteComplexShapeElement(boardData, bodyItems, idPrefix, standoffHeight, height, geometryIds, shapeElementType);
        }

        private string WriteSimpleShape(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, GeometricShape shape, GeometricShape nextShape)
        {
            // The id prefix is encoded again here. Encoding changes only characters that are not
            // legal XML, so a prefix that is already encoded stays the same.
            var cleanIdPrefix = EncodeIllegalXmlChars(idPrefix);
            switch (shape.ShapeType)
            {
                case GeometricShapeType.Polyline:
                    return WritePolyline(boardData, bodyItems, cleanIdPrefix, (PolylineShape)shape, nextShape).id;
                case GeometricShapeType.Circle:
                    return WriteCircle(boardData, bodyItems, cleanIdPrefix, (CircleShape)shape, nextShape);
                case GeometricShapeType.Arc:
                    return WriteArc(boardData, bodyItems, cleanIdPrefix, (ArcShape)shape, nextShape);
                case GeometricShapeType.Parabola:
                    return WriteParabola(boardData, bodyItems, cleanIdPrefix, (ParabolaShape)shape, nextShape);
                case GeometricShapeType.BSpline:
                    return WriteBSpline(boardData, bodyItems, cleanIdPrefix, (BSplineShape)shape, nextShape);
                case GeometricShapeType.Ellipse:
                case GeometricShapeType.EllipticalArc:
                    return WriteEllipseOrEllipticalArc(boardData, bodyItems, cleanIdPrefix, shape, nextShape);
                default:
                    throw new Exception();
            }
        }

        private IdxSchema2.EDMDPolyLine WritePolyline(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, PolylineShape shape, GeometricShape nextShape, bool use_IdPrefixAsId = false, bool do_NotCloseShape = false)
        {
            //Write points
            var pointIdPrefix = idPrefix + "_POINT_";
            var points = shape.Points;
            var pointsList = new List<IdxSchema2.EDMDPoint>(points.Length + 1);
            for (int i = 0; i < points.Length; i++)
            {
                var point = points[i];
                pointsList.Add(new IdxSchema2.EDMDCartesianPoint
                {
                    id = pointIdPrefix + i,
                    X = new IdxSchema2.EDMDLengthProperty
                    {
                        Value = CoordToUnit(boardData, point.X)
                    },
                    Y = new IdxSchema2.EDMDLengthProperty
                    {
                        Value = CoordToUnit(boardData, point.Y)
                    }
                });
            }
            bodyItems.AddRange(pointsList);

            // Without a following shape, a polyline of three or more points is closed by repeating
            // the first point's id. Two-point lines, and shapes with closing turned off, stay
            // open.
            if (nextShape == null)
            {
                //Connect to an opening point
                if (points.Length > 2 && !do_NotCloseShape)
                    pointsList.Add(pointsList[0]);
            }
            else
            {
                // When another shape follows, the last vertex is moved onto that shape's start
                // point, so that the outline has no gap. The start point is converted to units and
                // back to coordinates, so a small rounding error is possible.
                var startPoint = GetShapeStartPoint(boardData, nextShape);

                var startPointReal = new BoardPoint(
                        measurementUnitsService.UnitToCoord(boardData.Unit, startPoint.X.Value)
                    ,   measurementUnitsService.UnitToCoord(boardData.Unit, startPoint.Y.Value)
                    ,   0); //Exact location of the next arc/line
                var lastPoint = points.Last(); //Gap from line to arc
                // Gaps within a tolerance of 10 coordinate units are left as they are.
                if (!MathUtilities.AreClose(startPointReal, lastPoint, 10))
                {
                    // The written last point is moved onto the start point of the next shape.
                    var lastExportedPoint = (IdxSchema2.EDMDCartesianPoint)pointsList[pointsList.Count - 1];
                    lastExportedPoint.X = startPoint.X; // Modify last point
                    lastExportedPoint.Y = startPoint.Y;
                    errorHandlingService.Logger.Trace($"Gap fixed point near x: {startPointReal.X}, y: {startPointReal.Y}");
                }
            }

            var id = idPrefix;
            if (!use_IdPrefixAsId)
                id += "_POLYLINE";
            var polyline = new IdxSchema2.EDMDPolyLine()
            {
                id = id,
                Point = pointsList.Select(x => x.id).ToArray()
            };
            bodyItems.Add(polyline);
            return polyline;
        }

        private IdxSchema2.EDMDCartesianPoint GetShapeStartPoint(IDesignData boardData, GeometricShape shape)
        {
            switch (shape.ShapeType)
            {
                case GeometricShapeType.Arc:
                    var arcShape = (ArcShape)shape;
                    double startX, startY, endX, endY, includeAngle;
                    // Only the start point is needed. The end point and the included angle
                    // computed alongside it are discarded.
                    MathUtilities.ArcFromCenterRadiusTwoAnglesToStartEndIncludedAngle(
                        arcShape.Center.X, arcShape.Center.Y,
                        arcShape.Radius,
                        arcShape.StartAngle, arcShape.EndAngle,
                        false,
                        out startX, out startY, out endX, out endY, out includeAngle);
                    return new IdxSchema2.EDMDCartesianPoint
                    {
                        X = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, (int)startX) },
                        Y = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, (int)startY) }
                    };
                case GeometricShapeType.Polyline:
                    var point = ((PolylineShape)shape).Points[0];
                    return new IdxSchema2.EDMDCartesianPoint
                    {
                        X = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, point.X) },
                        Y = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, point.Y) }
                    };
                case GeometricShapeType.EllipticalArc:
                    var ellipctArc = (EllipticalArcShape)shape;
                    return new IdxSchema2.EDMDCartesianPoint
                    {
                        X = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, ellipctArc.StartPoint.X) },
                        Y = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, ellipctArc.StartPoint.Y) }
                    };
                case GeometricShapeType.Parabola:
                    var parabola = (ParabolaShape)shape;
                    return new IdxSchema2.EDMDCartesianPoint
                    {
                        X = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, parabola.StartPoint.X) },
                        Y = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, parabola.StartPoint.Y) }
                    };
                case GeometricShapeType.BSpline:
                    var spline = (BSplineShape)shape;
                    return new IdxSchema2.EDMDCartesianPoint
                    {
                        X = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, spline.StartPoint.X) },
                        Y = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, spline.StartPoint.Y) }
                    };
                // Circles and ellipses have no start point. A circle following a polyline
                // therefore throws, and the polyline is logged and left out by the caller.
                default:
                    throw new Exception();
            }
        }

        /// <summary>
        /// The following shape is not used. A circle is a closed curve on its own.
        /// </summary>
        private string WriteCircle(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, CircleShape shape, GeometricShape nextShape)
        {
            //Write center point
            var centerPointId = idPrefix + "_CENTER_POINT";
            var center = shape.Center;
            var centerPoint = new IdxSchema2.EDMDCartesianPoint
            {
                id = centerPointId,
                X = new IdxSchema2.EDMDLengthProperty
                {
                    Value = CoordToUnit(boardData, center.X)
                },
                Y = new IdxSchema2.EDMDLengthProperty
                {
                    Value = CoordToUnit(boardData, center.Y)
                }
            };
            bodyItems.Add(centerPoint);

            //Write circle
            var circleId = idPrefix + "_CIRCLE";
            var circle = new IdxSchema2.EDMDCircleCenter()
            {
                id = circleId,
                Center = centerPointId,
                Diameter = new IdxSchema2.EDMDLengthProperty
                {
                    Value = CoordToUnit(boardData, shape.Diameter)
                }
            };
            bodyItems.Add(circle);
            return circleId;
        }

        private string WriteArc(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, ArcShape shape, GeometricShape nextShape)
        {
            var arc = new IdxSchema2.EDMDArc
            {
                id = idPrefix + "_ARC",
                UserProperty =
                [
                    new IdxSchema2.EDMDUserSimpleProperty {id = "CenterX", Value = shape.Center.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "CenterY", Value = shape.Center.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty
                        { id = "StartAngle", Value = shape.StartAngle.ToString(CultureInfo.InvariantCulture) },
                    new IdxSchema2.EDMDUserSimpleProperty
                        { id = "EndAngle", Value = shape.EndAngle.ToString(CultureInfo.InvariantCulture) },
                    new IdxSchema2.EDMDUserSimpleProperty {id = "StartPointX", Value = shape.StartPoint.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "StartPointY", Value = shape.StartPoint.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "EndPointX", Value = shape.EndPoint.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "EndPointY", Value = shape.EndPoint.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "Radius", Value = shape.Radius.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "Clockwise", Value = shape.Clockwise ? "1" : "0"}
                ]
            };
            bodyItems.Add(arc);
            return arc.id;
        }
        
        private string WriteParabola(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, ParabolaShape shape, GeometricShape nextShape)
        {
            var parabola = new IdxSchema2.EDMDParabola
            {
                id = idPrefix + "_PARABOLA",
                UserProperty =
                [
                    new IdxSchema2.EDMDUserSimpleProperty {id = "ApexX", Value = shape.Apex.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "ApexY", Value = shape.Apex.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "FocusX", Value = shape.Focus.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "FocusY", Value = shape.Focus.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "StartPointX", Value = shape.StartPoint.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "StartPointY", Value = shape.StartPoint.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "EndPointX", Value = shape.EndPoint.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "EndPointY", Value = shape.EndPoint.Y.ToString()}
                ]
            };
            bodyItems.Add(parabola);
            return parabola.id;
        }

        private string GetDoubleListString(double[] list)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < list.Length; i++)
            {
                sb.Append(list[i].ToString(CultureInfo.InvariantCulture));
                // Values are separated by "|" with nothing after the last one. For example, {0,
                // 0.5, 1} gives "0|0.5|1".
                if (i != list.Length - 1)
                {
                    sb.Append("|");
                }
            }
            return sb.ToString();
        }

        private string GetBoardPointListString(BoardPoint[] list)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < list.Length; i++)
            {
                sb.Append(list[i].X.ToString(CultureInfo.InvariantCulture));
                // Each point is written as X;Y, and points are joined by "|". For example,
                // (1,2),(3,4) gives "1;2|3;4".
                sb.Append(";");
                sb.Append(list[i].Y.ToString(CultureInfo.InvariantCulture));
                if (i != list.Length - 1)
                {
                    sb.Append("|");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A null handle array gives an empty string, while an empty array gives an empty string
        /// too. Each handle is written as X;Y;angle;magnitude1;magnitude2.
        /// </summary>
        private string GetSplineHandleListString(BSplineShapeHandle[] list)
        {
            if (list == null)
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            for (int i = 0; i < list.Length; i++)
            {
                var handle = list[i];
                sb.Append(handle.Position.X.ToString(CultureInfo.InvariantCulture));
                sb.Append(";");
                sb.Append(handle.Position.Y.ToString(CultureInfo.InvariantCulture));
                sb.Append(";");
                sb.Append(handle.TangentAngle.ToString(CultureInfo.InvariantCulture));
                sb.Append(";");
                sb.Append(handle.TangentMagnitude1.ToString(CultureInfo.InvariantCulture));
                sb.Append(";");
                sb.Append(handle.TangentMagnitude2.ToString(CultureInfo.InvariantCulture));
                if (i != list.Length - 1)
                {
                    sb.Append("|");
                }
            }
            return sb.ToString();
        }
        
        private string WriteBSpline(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, BSplineShape shape, GeometricShape nextShape)
        {
            var bspline = new IdxSchema2.EDMDBSplineCurve
            {
                id = idPrefix + "_SPLINE",
                UserProperty =
                [
                    new IdxSchema2.EDMDUserSimpleProperty {id = "Order", Value = shape.Order.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "Closed", Value = shape.Closed ? "1" : "0"},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "StartPointX", Value = shape.StartPoint.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "StartPointY", Value = shape.StartPoint.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "EndPointX", Value = shape.EndPoint.X.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "EndPointY", Value = shape.EndPoint.Y.ToString()},
                    new IdxSchema2.EDMDUserSimpleProperty {id = "Knots", Value = GetDoubleListString(shape.Knots)},
                    new IdxSchema2.EDMDUserSimpleProperty
                        { id = "ContolPoints", Value = GetBoardPointListString(shape.ControlPoints) },
                    new IdxSchema2.EDMDUserSimpleProperty { id = "Handles", Value = GetSplineHandleListString(shape.Handles) }
                ]
            };
            bodyItems.Add(bspline);
            return bspline.id;
        }

        private string WriteEllipseOrEllipticalArc(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, GeometricShape shape,
            GeometricShape nextShape)
        {
            // Exactly one of these casts is expected to succeed. If neither does, the ellipse is
            // written with no id and only the IsEllipticalArc flag.
            var ellipse = shape as EllipseShape;
            var arc = shape as EllipticalArcShape;
            var edmdEllipse = new IdxSchema2.EDMDEllipse();
            var userProperties = new List<IdxSchema2.EDMDUserProperty>
            {
                new IdxSchema2.EDMDUserSimpleProperty {id = "IsEllipticalArc", Value = arc != null ? "1" : "0"}
            };
            if (ellipse != null)
            {
                edmdEllipse.id = idPrefix + "_ELLIPSE";
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "CenterX", Value = ellipse.Center.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "CenterY", Value = ellipse.Center.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MajorAxisPointX", Value = ellipse.MajorAxisPoint.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MajorAxisPointY", Value = ellipse.MajorAxisPoint.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MinorAxisPointX", Value = ellipse.MinorAxisPoint.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MinorAxisPointY", Value = ellipse.MinorAxisPoint.Y.ToString()});
            }
            else if (arc != null)
            {
                edmdEllipse.id = idPrefix + "_ELLIPTICAL_ARC";
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "CenterX", Value = arc.Center.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "CenterY", Value = arc.Center.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MajorAxisPointX", Value = arc.MajorAxisPoint.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MajorAxisPointY", Value = arc.MajorAxisPoint.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MinorAxisPointX", Value = arc.MinorAxisPoint.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "MinorAxisPointY", Value = arc.MinorAxisPoint.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "ArcStartPointX", Value = arc.StartPoint.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "ArcStartPointY", Value = arc.StartPoint.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "ArcEndPointX", Value = arc.EndPoint.X.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "ArcEndPointY", Value = arc.EndPoint.Y.ToString()});
                userProperties.Add(new IdxSchema2.EDMDUserSimpleProperty {id = "Clockwise", Value = arc.Clockwise ? "1" : "0"});
            }
            edmdEllipse.UserProperty = userProperties.ToArray();
            bodyItems.Add(edmdEllipse);
            return edmdEllipse.id;
        }

        private string WriteCircularShape(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, string idPrefix, BoardPoint center, int diameter, IdxSchema2.EDMDShapeElementType shapeElementType)
        {
            var centerPointId = idPrefix + "_CENTER_POINT";
            var centerPoint = new IdxSchema2.EDMDCartesianPoint
            {
                id = centerPointId,
                X = new IdxSchema2.EDMDLengthProperty
                {
                    Value = CoordToUnit(boardData, center.X)
                },
                Y = new IdxSchema2.EDMDLengthProperty
                {
                    Value = CoordToUnit(boardData, center.Y)
                }
            };
            bodyItems.Add(centerPoint);

            var circleId = idPrefix + "_CIRCLE";
            // Circular shapes are flat, with both bounds at zero.
            var circle = new IdxSchema2.EDMDCircleCenter()
            {
                id = circleId,
                Center = centerPointId,
                Diameter = new IdxSchema2.EDMDLengthProperty() { Value = CoordToUnit(boardData, diameter) }
            };
            bodyItems.Add(circle);

            var curveSetId = idPrefix + "_CURVESET";
            var curveSet = new IdxSchema2.EDMDCurveSet2d()
            {
                id = curveSetId,
                ShapeDescriptionType = IdxSchema2.EDMDShapeDescriptionType.GeometricModel,
                LowerBound = new IdxSchema2.EDMDLengthProperty() { Value = 0 },
                UpperBound = new IdxSchema2.EDMDLengthProperty() { Value = 0 },
                DetailedGeometricModelElement = [ circleId ]
            };
            bodyItems.Add(curveSet);

            var shapeElementId = idPrefix + "_SHAPE_ELEMENT";
            var shapeElement = new IdxSchema2.EDMDShapeElement()
            {
                id = shapeElementId,
                ShapeElementType = shapeElementType,
                ShapeElementTypeSpecified = true,
                DefiningShape = curveSet.id
            };
            bodyItems.Add(shapeElement);

            return shapeElementId;
        }

        /// <summary>
        /// The item id doubles as its identifier number within the ECAD system scope.
        /// </summary>
        private IdxSchema2.EDMDItem WriteItemForShape(List<IdxSchema2.EDMDObject> bodyItems, string id, string shapeId)
        {
            var itemId = EncodeIllegalXmlChars(id);
            var item = new IdxSchema2.EDMDItem
            {
                id = itemId,
                ItemType = IdxSchema2.EDMDItemType.single,
                Shape = shapeId,
                Identifier =
                [
                    new IdxSchema2.EDMDIdentifier
                    {
                        SystemScope = EcadSystemId,
                        Number = itemId
                    }
                ]
            };
            bodyItems.Add(item);
            return item;
        }

        public string EncodeIllegalXmlChars(string str)
        {
            // The string is rebuilt only when it contains an illegal character. Otherwise the same
            // instance is returned, and null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(str) || str.All(XmlConvert.IsXmlChar))
                return str;
            var res = "";
            foreach (var ch in str)
            {
                if (XmlConvert.IsXmlChar(ch))
                {
                    res += ch;
                }
                else
                {
                    // EncodeName escapes the single character into an _xHHHH_ form, so the result
                    // stays unique and can be reversed.
                    res += XmlConvert.EncodeName(ch.ToString());
                }
            }
            return res;
        }

        private IdxSchema2.EDMDItemInstance WriteInstanceItem(List<IdxSchema2.EDMDObject> bodyItems,
            string idPrefix, string partInstanceName, string partItemId, bool baseline, bool? accepted,
            string partOriginalName = null, string partUniqueID = null)
        {
            var curveSetId = EncodeIllegalXmlChars(idPrefix);
            var curveSetInstanceName = EncodeIllegalXmlChars(partInstanceName);
            var curveSetOriginalName = EncodeIllegalXmlChars(partOriginalName);
            var curveSetOItemId = EncodeIllegalXmlChars(partItemId);
            IdxSchema2.EDMDItemInstance curveSetInstance;
            // The three-name form, made of instance name, original name and unique id, is used
            // only when both the original name and the unique id are present. Otherwise only the
            // instance name is written.
            if (string.IsNullOrEmpty(curveSetOriginalName) || string.IsNullOrEmpty(partUniqueID))
            {
                curveSetInstance = new IdxSchema2.EDMDItemInstance
                {
                    id = curveSetId + "_INSTANCE",
                    InstanceName =
                    [
                        new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = curveSetInstanceName
                        }
                    ],
                    Name = curveSetInstanceName,
                    Item = curveSetOItemId
                };
            }
            else
            {
                curveSetInstance = new IdxSchema2.EDMDItemInstance
                {
                    id = curveSetId + "_INSTANCE",
                    InstanceName =
                    [
                        new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = curveSetInstanceName
                        },
                        new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = curveSetOriginalName
                        },
                        new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = partUniqueID
                        }
                    ],
                    Name = curveSetInstanceName,
                    Item = curveSetOItemId
                };
            }
            // Each instance gets its own wrapping assembly item, whose id is the encoded prefix
            // and whose instance id adds _INSTANCE.
            var curveSetInstanceItem = new IdxSchema2.EDMDItem
            {
                id = curveSetId,
                ItemType = IdxSchema2.EDMDItemType.assembly,
                Identifier = new IdxSchema2.EDMDIdentifier[]
                {
                    new IdxSchema2.EDMDIdentifier
                    {
                        SystemScope = EcadSystemId,
                        Number = curveSetId
                    }
                },
                BaseLine = new IdxSchema2.EDMDLogicProperty[]
                {
                    new IdxSchema2.EDMDLogicProperty 
                    { 
                        Value = baseline
                    }
                },
                ItemInstance = new IdxSchema2.EDMDItemInstance[] { curveSetInstance }
            };
            // Accept is written only when the caller decided. Null means the property is left out,
            // not set to false.
            if (accepted.HasValue)
            {
                curveSetInstanceItem.Accept = new IdxSchema2.EDMDLogicProperty[]
                {
                    new IdxSchema2.EDMDLogicProperty
                    {
                        Value = accepted.Value
                    }
                };
            }
            bodyItems.Add(curveSetInstanceItem);
            return curveSetInstance;
        }

        private Dictionary<BoardLayer, List<BoardCopperRegion>> GetCopperRegionsByLayers(List<BoardLayer> boardLayers, List<BoardCopperRegion> copperRegions)
        {
            if (copperRegions == null)
                return null;
            var layersByName = new Dictionary<string, BoardLayer>();
            foreach (var layer in boardLayers)
            {
                // Dictionary.Add throws if two layers share a name. WriteLayers runs the
                // uniqueness check before these lookups are built.
                layersByName.Add(layer.Name, layer);
            }
            var copperRegionsByLayers = new Dictionary<BoardLayer, List<BoardCopperRegion>>();
            foreach (var cr in copperRegions)
            {
                // Regions whose layer is not in the exported stack are dropped without notice.
                // This happens, for example, to inner layers in the reduced export modes.
                if (!layersByName.TryGetValue(cr.LayerName, out var layer))
                    continue;
                if (!copperRegionsByLayers.TryGetValue(layer, out var crInThisLayerList))
                {
                    crInThisLayerList = new List<BoardCopperRegion>();
                    copperRegionsByLayers.Add(layer, crInThisLayerList);
                }
                crInThisLayerList.Add(cr);
            }
            return copperRegionsByLayers;
        }

        private Dictionary<BoardLayer, List<BoardTrack>> GetTracksByLayers(List<BoardLayer> boardLayers, BoardTrack[] tracks)
        {
            if (tracks == null)
                return null;
            var layersByName = new Dictionary<string, BoardLayer>();
            foreach (var layer in boardLayers)
            {
                layersByName.Add(layer.Name, layer);
            }
            var tracksByLayers = new Dictionary<BoardLayer, List<BoardTrack>>();
            foreach (var track in tracks)
            {
                // Tracks on layers that are not exported are skipped without notice.
                if (!layersByName.TryGetValue(track.LayerName, out var layer))
                    continue;
                if (!tracksByLayers.TryGetValue(layer, out var tracksInThisLayerList))
                {
                    tracksInThisLayerList = new List<BoardTrack>();
                    tracksByLayers.Add(layer, tracksInThisLayerList);
                }
                tracksInThisLayerList.Add(track);
            }
            return tracksByLayers;
        }

        private Dictionary<BoardLayer, List<BoardVia>> GetViasByLayers(List<BoardLayer> boardLayers, BoardVia[] boardVias)
        {
            if (boardVias == null)
                return null;
            var layersByName = new Dictionary<string, BoardLayer>();
            foreach (var layer in boardLayers)
            {
                layersByName.Add(layer.Name, layer);
            }
            var viasByLayers = new Dictionary<BoardLayer, List<BoardVia>>();
            foreach (var via in boardVias)
            {
                // A via is listed under both its start layer and its end layer. If both names
                // match the same layer, it is added to that layer twice. Layers between the two
                // get no entry.
                if (layersByName.TryGetValue(via.StartLayerName, out var layer))
                {
                    if (!viasByLayers.TryGetValue(layer, out var viasInThisLayerList))
                    {
                        viasInThisLayerList = new List<BoardVia>();
                        viasByLayers.Add(layer, viasInThisLayerList);
                    }
                    viasInThisLayerList.Add(via);
                }
                if (layersByName.TryGetValue(via.EndLayerName, out layer))
                {
                    if (!viasByLayers.TryGetValue(layer, out var viasInThisLayerList))
                    {
                        viasInThisLayerList = new List<BoardVia>();
                        viasByLayers.Add(layer, viasInThisLayerList);
                    }
                    viasInThisLayerList.Add(via);
                }
            }
            return viasByLayers;
        }

        private List<BoardLayer> PreprocessLayersForExport(List<BoardLayer> layers, LayersExportMode exportMode, int boardThickness)
        {
            // AllLayers returns the caller's list itself. Any later change to that list would
            // change the design data.
            if (exportMode == LayersExportMode.AllLayers)
                return layers;

            var res = new List<BoardLayer>();
            // CopperAndDielectric keeps the first and last layers and puts one synthetic
            // dielectric between them. Its thickness is whatever is left of the board. For
            // example, a board of 1600 with outer layers of 35 each gives a dielectric of 1530.
            // The result can be zero or negative if the outer layers are thicker than the board.
            if (exportMode == LayersExportMode.CopperAndDielectric)
            {
                // First() and Last() throw on an empty layer list. With a single layer, both refer
                // to the same layer, so it is added twice.
                var topLayer = layers.First();
                var bottomLayer = layers.Last();
                var dielectric = new BoardLayer()
                {
                    LayerPosition = BoardLayerPosition.Internal,
                    LayerType = BoardLayerType.Dielectric,
                    Name = "Dielectric",
                    Thickness = boardThickness - (topLayer.Thickness + bottomLayer.Thickness)
                };
                res.Add(topLayer);
                res.Add(dielectric);
                res.Add(bottomLayer);
            }
            else
            {
                // In any other mode the whole board becomes one dielectric layer of the full board
                // thickness.
                res.Add(new BoardLayer()
                {
                    LayerPosition = BoardLayerPosition.Internal,
                    LayerType = BoardLayerType.Dielectric,
                    Name = "Dielectric",
                    Thickness = boardThickness
                });
            }

            return res;
        }

        private IEnumerable<string> WriteCopperRegion(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            BoardCopperRegion region, string idPrefix, int thickness, int newThickness)
        {
            // This method is an iterator. None of its work, including the null check and the
            // writes to bodyItems, happens until AddRange enumerates the result.
            if (region == null)
                yield break;

            // Each outline is flagged false and each hole true. Adding the same shape instance
            // twice throws from Dictionary.Add, and that ends the export of the region.
            var shapesInRegion = new Dictionary<GeometricShape, bool>();
            foreach (var outline in region.OutlineShapes)
            {
                shapesInRegion.Add(outline, false);
            }
            if (region.HoleShapes != null)
            {
                foreach (var hole in region.HoleShapes)
                {
                    shapesInRegion.Add(hole, true);
                }
            }

            var prefix = region.RegionType == BoardCopperRegionType.Pad ? "PAD_" : "";

            foreach (var pair in shapesInRegion)
            {
                var shape = pair.Key;
                var isHole = pair.Value;
                var holePostfix = isHole ? @"__CUTOUT" : "";
                // copperRegionIndex is shared across all regions and layers, so each shape id
                // stays unique within the export. Holes get a __CUTOUT suffix so they can be told
                // apart from outlines.
                var shapePrefix = prefix + idPrefix + "_SHAPE_" + copperRegionIndex + holePostfix;
                string[] geometryIds;

                // A single shape is wrapped so that the complex-shape path below always gets a
                // ComplexShape to cast.
                if (shape.ShapeType != GeometricShapeType.Complex)
                {
                    shape = new ComplexShape { Shapes = [shape] };
                }

                //Do curve ids
                geometryIds = WriteComplexShapeGeometry(boardData, bodyItems, shapePrefix, (ComplexShape)shape);

                yield return WriteComplexShapeElement(boardData, bodyItems, shapePrefix, thickness, newThickness, geometryIds, IdxSchema2.EDMDShapeElementType.FeatureShapeElement);
                // The index is advanced after the yield, so it moves forward only when the
                // consumer asks for the next element.
                copperRegionIndex++;
            }
        }

        private int WriteLayerCopper(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            Dictionary<BoardLayer, List<BoardCopperRegion>> copperRegionsByLayers,
            BoardLayer layer, List<string> layerShapeElementIds, string idPrefix, int thickness, int newThickness)
        {
            // Layers with no entry in the dictionary, or a null dictionary when the design has no
            // copper regions, add no copper shapes.
            if (copperRegionsByLayers != null && copperRegionsByLayers.TryGetValue(layer, out var copperRegionsInLayer))
            {
                foreach (var cr in copperRegionsInLayer)
                {
                    try
                    {
                        layerShapeElementIds.AddRange(WriteCopperRegion(boardData, bodyItems, cr, idPrefix, thickness, newThickness));
                    }
                    catch (Exception ex)
                    {
                        errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_copper_region, cr.RegionType, ex.Message), ex);
                    }
                }
            }

            // The return value is what the track step treats as the copper-region count. Zero
            // enables the outline fallback.
            return layerShapeElementIds.Count;
        }

        private int WriteLayerVias(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, bool do_NotWriteActualCopperGeometry, Dictionary<BoardLayer, List<BoardVia>> viasByLayers,
            BoardLayer layer, List<string> layerShapeElementIds, string idPrefix, int thickness, int newThickness)
        {
            // viaIndex counts only vias written without error, so ids stay consecutive per layer.
            // The returned count tells the track step whether any via was written.
            var viaIndex = 0;
            if (viasByLayers != null && viasByLayers.TryGetValue(layer, out var viasInLayer))
            {
                foreach (var via in viasInLayer)
                {
                    try
                    {
                        var copperShapePrefix = idPrefix + "_VIA_" + viaIndex;
                        var copperShape = new ComplexShape
                        {
                            Shapes = [new CircleShape { Center = via.Location, Diameter = via.CopperDiameter }]
                        };
                        string[] copperGeometryIds = null;
                        if (!do_NotWriteActualCopperGeometry)
                            copperGeometryIds = WriteComplexShapeGeometry(boardData, bodyItems, copperShapePrefix, copperShape);
                        var copperShapeElement = WriteComplexShapeElement(boardData, bodyItems, copperShapePrefix, thickness, newThickness, copperGeometryIds, IdxSchema2.EDMDShapeElementType.FeatureShapeElement);
                        layerShapeElementIds.Add(copperShapeElement);

                        // The drill hole is written as a second shape element with the __CUTOUT
                        // suffix, inside the same layer bounds as the via copper.
                        var holeShapePrefix = copperShapePrefix + "_HOLE" + "__CUTOUT";
                        var holeShape = new ComplexShape
                        {
                            Shapes = [new CircleShape { Center = via.Location, Diameter = via.HoleDiameter }]
                        };
                        string[] holeGeometryIds = null;
                        if (!do_NotWriteActualCopperGeometry)
                            holeGeometryIds = WriteComplexShapeGeometry(boardData, bodyItems, holeShapePrefix, holeShape);
                        var holeShapeElement = WriteComplexShapeElement(boardData, bodyItems, holeShapePrefix, thickness, newThickness, holeGeometryIds, IdxSchema2.EDMDShapeElementType.FeatureShapeElement);
                        layerShapeElementIds.Add(holeShapeElement);
                        viaIndex++;
                    }
                    catch (Exception ex)
                    {
                        errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_via, via.Location.X, via.Location.Y, ex.Message), ex);
                    }
                }
            }

            return viaIndex;
        }

        private int WriteLayerTracks(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, bool do_NotWriteActualCopperGeometry, Dictionary<BoardLayer, List<BoardTrack>> tracksByLayers,
            BoardLayer layer, List<string> layerShapeElementIds, 
            string idPrefix, int thickness, int newThickness, int trackIndex, int copperRegionIndex, int viaIndex, 
            string[] boardOutlineShapeGeometryIds)
        {
            List<BoardTrack> tracksInLayer = null;
            if (tracksByLayers != null && tracksByLayers.TryGetValue(layer, out tracksInLayer))
            {
                foreach (var track in tracksInLayer)
                {
                    var shape = new PolylineShape() { Points = track.Points };
                    // Track prefixes are numbered across all layers through trackIndex, which the
                    // caller passes back in. That keeps TRACE_ ids unique over the whole board.
                    var shapePrefix = "TRACE_" + trackIndex;
                    // Tracks are open paths. Using the prefix as the id lets the shape element
                    // below refer to the polyline by shapePrefix directly, and the shape is never
                    // closed.
                    var polyline = WritePolyline(boardData, bodyItems, shapePrefix, shape, null,
                        use_IdPrefixAsId: true,
                        do_NotCloseShape: true);
                    polyline.Name = track.NetName;
                    polyline.Thickness = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, track.Width) };

                    var trackShapeElement = WriteComplexShapeElement(boardData, bodyItems, shapePrefix, 
                        thickness, newThickness, [shapePrefix], IdxSchema2.EDMDShapeElementType.FeatureShapeElement);
                    layerShapeElementIds.Add(trackShapeElement);
                    trackIndex++;
                }
            }
            
            // A signal layer with no tracks, no copper regions and no vias is filled with the
            // board outline. The check is against the list being null, so a layer with an entry in
            // the track map is never filled.
            if (layer.LayerType == BoardLayerType.Signal && tracksInLayer == null && copperRegionIndex == 0 && viaIndex == 0)
            {
                // For backward compatibility for boards which have no displayed copper region.
                var boardOutlineShapeElement = WriteComplexShapeElement(boardData, bodyItems, idPrefix,
                    thickness, newThickness, boardOutlineShapeGeometryIds, IdxSchema2.EDMDShapeElementType.FeatureShapeElement);
                layerShapeElementIds.Add(boardOutlineShapeElement);
            }

            return trackIndex;
        }

        private void WriteLayers(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, LayersExportMode exportMode, bool do_NotWriteActualCopperGeometry, List<IdxSchema2.EDMDUserProperty> designSummaryProperties)
        {
            // Without an outline there is nothing to extrude. All layer output, including the
            // BoardLayers and BoardCopperLayers summary strings, is then skipped.
            if (boardData.BoardOutline == null)
                return;

            var layers = PreprocessLayersForExport(boardData.BoardLayers, exportMode, boardData.BoardThickness);
            // Duplicate layer names would collide in the name-keyed lookups below, where
            // Dictionary.Add throws, and in the ids derived from the name. The check runs on the
            // preprocessed list, so synthetic "Dielectric" layers are included in it.
            EnsureLayersHaveUniqueNames(layers);

            // The board outline geometry is written once. Its ids are reused by every dielectric
            // layer, and by signal layers that have no copper.
            var boardOutlineShapeGeometryIds = WriteComplexShapeGeometry(boardData, bodyItems, "BOARD_OUTLINE", boardData.BoardOutline);
            var topLayerProcessed = false;
            var thickness = 0;
            var layersShapeElementIdsCount = 0;
            var trackIndex = 0;
            
            var copperRegionsByLayers = GetCopperRegionsByLayers(layers, boardData.CopperRegions);
            var tracksByLayers = GetTracksByLayers(layers, boardData.Tracks);
            var viasByLayers = GetViasByLayers(layers, boardData.Vias);
            // Layers are walked from last to first, so the stack is built bottom-up. Each layer's
            // lower bound is the running thickness, and its upper bound adds the layer's own
            // thickness. For example, layers of 10 then 50 from the bottom give bounds of 0–10 and
            // 10–60.
            for (int i = layers.Count-1; i >= 0; i--)
            {
                try
                {
                    var layer = layers[i];
                    // The id prefix is derived from the layer name. Only spaces are replaced, so
                    // other characters from the name go into the ids unchanged.
                    var layerIdPrefix = layer.Name.ToUpperInvariant().Replace(' ', '_');
                    var newThickness = thickness + layer.Thickness;
                    var layerShapeElementIds = new List<string>();
                    
                    //Shape element
                    if (layer.LayerType == BoardLayerType.Dielectric)
                    {
                        var dielectricShapeElement = WriteComplexShapeElement(boardData, bodyItems, layerIdPrefix, thickness, newThickness, boardOutlineShapeGeometryIds, IdxSchema2.EDMDShapeElementType.FeatureShapeElement);
                        layerShapeElementIds.Add(dielectricShapeElement);
                    }
                    else
                    {
                        var cri = WriteLayerCopper(boardData, bodyItems, copperRegionsByLayers,
                            layer, layerShapeElementIds, layerIdPrefix, thickness, newThickness);

                        var vi = WriteLayerVias(boardData, bodyItems, do_NotWriteActualCopperGeometry, viasByLayers,
                            layer, layerShapeElementIds, layerIdPrefix, thickness, newThickness);
                        
                        trackIndex = WriteLayerTracks(boardData, bodyItems, do_NotWriteActualCopperGeometry, tracksByLayers,
                            layer, layerShapeElementIds, 
                            layerIdPrefix, thickness, newThickness, trackIndex, cri, vi, 
                            boardOutlineShapeGeometryIds);
                    }
                    // The running thickness advances even for layers that only produced a shape
                    // element. A layer whose body throws before this line does not add its
                    // thickness, so the layers above it shift down.
                    thickness = newThickness;

                    //Stratum
                    var layerId = "LAYER_" + layersShapeElementIdsCount;
                    var stratumTechnologyId = layerId + "_TECHNOLOGY";
                    layersShapeElementIdsCount++;
                    IdxSchema2.EDMDLayerPositionType layerPositionType;
                    IdxSchema2.EDMDStratumSurfaceDesignation surfaceDesignation;
                    switch (layer.LayerPosition)
                    {
                        case BoardLayerPosition.Top:
                            layerPositionType = IdxSchema2.EDMDLayerPositionType.Primary;
                            surfaceDesignation = IdxSchema2.EDMDStratumSurfaceDesignation.PrimarySurface;
                            break;
                        case BoardLayerPosition.Bottom:
                            layerPositionType = IdxSchema2.EDMDLayerPositionType.Secondary;
                            surfaceDesignation = IdxSchema2.EDMDStratumSurfaceDesignation.SecondarySurface;
                            break;
                        case BoardLayerPosition.Internal:
                            layerPositionType = IdxSchema2.EDMDLayerPositionType.Internal;
                            surfaceDesignation = IdxSchema2.EDMDStratumSurfaceDesignation.AverageSurface;
                            break;
                        default:
                            throw new Exception();
                    }
                    var stackTechnology = new IdxSchema2.EDMDStratumTechnology
                    {
                        id = stratumTechnologyId,
                        TechnologyType = IdxSchema2.EDMDStratumTechnologyType.Design,
                        LayerPurpose = layer.LayerType == BoardLayerType.Dielectric ? IdxSchema2.EDMDLayerPurpose.Dielectric : IdxSchema2.EDMDLayerPurpose.Signal,
                        LayerPositionType = layerPositionType
                    };
                    bodyItems.Add(stackTechnology);

                    bool isBoardOutlineDefiner = false;
                    // Only the first dielectric met in bottom-up order gets the board outline item
                    // and instance. Later dielectric layers do not produce another one.
                    if (!topLayerProcessed && layer.LayerType == BoardLayerType.Dielectric)
                    {
                        topLayerProcessed = true;
                        isBoardOutlineDefiner = true;
                    }

                    var stratum = new IdxSchema2.EDMDStratum
                    {
                        id = layerId,
                        Name = layer.Name,
                        ShapeElement = layerShapeElementIds.ToArray(),
                        StratumType = IdxSchema2.EDMDStratumType.DesignLayerStratum,
                        StratumSurfaceDesignation = surfaceDesignation,
                        StratumSurfaceDesignationSpecified = true,
                        StratumTechnology = stratumTechnologyId
                    };
                    bodyItems.Add(stratum);

                    if (isBoardOutlineDefiner)
                    {
                        var boardOutlineItem = WriteItemForShape(bodyItems, layerIdPrefix, layerId);
                        var boardOutlineItemInstance = WriteInstanceItem(bodyItems, 
                            layerIdPrefix + "_ASSEMBLY", "BoardOutline", boardOutlineItem.id, true, null);
                        // THICKNESS carries the whole board thickness, not this layer's thickness.
                        boardOutlineItemInstance.UserProperty =
                        [
                            new IdxSchema2.EDMDUserSimpleProperty
                            {
                                Key = [new IdxSchema2.EDMDName
                                            { 
                                                SystemScope = EcadSystemId, 
                                                ObjectName = "THICKNESS" 
                                            }],
                                Value = CoordToUnit(boardData, boardData.BoardThickness).ToString(CultureInfo.InvariantCulture)
                            },
                            new IdxSchema2.EDMDUserSimpleProperty
                            {
                                Key = [new IdxSchema2.EDMDName
                                            { 
                                                SystemScope = EcadSystemId, 
                                                ObjectName = "TYPE" 
                                            }],
                                Value = "BOARDOUTLINE"
                            }
                        ];
                    }
                }
                catch (Exception ex)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_layer, layers[i].Name, ex.Message), ex);
                }
            }

            WriteSummaryString(designSummaryProperties, "BoardCopperLayers", GetBoardCopperLayersString(boardData.CopperLayers));
            // The summary records the original board layers, not the preprocessed ones, so the
            // mechanical side still sees the full stack in CopperAndDielectric or Dielectric mode.
            WriteSummaryString(designSummaryProperties, "BoardLayers", GetBoardLayersString(boardData.BoardLayers));

            // Split lines, regions and bending lines are written only when the list is non-empty.
            // An empty list and a null list both leave the property out.
            if (boardData.BoardSplitLines != null && boardData.BoardSplitLines.Count > 0)
            {
                WriteSummaryString(designSummaryProperties, "BoardSplitLines", GetJsonSerializedString(boardData.BoardSplitLines));
            }

            if (boardData.BoardRegions != null && boardData.BoardRegions.Count > 0)
            {
                WriteSummaryString(designSummaryProperties, "BoardRegions",  GetJsonSerializedString(boardData.BoardRegions));
            }

            if (boardData.BoardBendingLines != null && boardData.BoardBendingLines.Count > 0)
            {
                WriteSummaryString(designSummaryProperties, "BoardBendingLines", GetJsonSerializedString(boardData.BoardBendingLines));
            }
        }

        /// <summary>
        /// Null gives an empty string. Otherwise the value is JSON in the serializer's default
        /// encoding.
        /// </summary>
        private string GetJsonSerializedString<T>(T value)
        {
            if (value == null)
                return "";
            var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(T));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                ser.WriteObject(ms, value);
                ms.Flush();
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return new System.IO.StreamReader(ms).ReadToEnd();
            }
        }
        
        private string GetComponentTypePropertiesString(BoardComponentType componentType)
        {
            Tuple<string,string>[] props = componentType.Properties;
            // Null properties give null, and the caller then leaves the property out.
            if (props == null)
                return null;
            var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(TupleDataContract<string, string>[]));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                var data = props.Select(x => new TupleDataContract<string, string>(x)).ToArray();
                ser.WriteObject(ms, data);
                ms.Flush();
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return new System.IO.StreamReader(ms).ReadToEnd();
            }
        }

        public string Get3dBodyModelString(Board3dBodyModelData data)
        {
            // Null model data gives null, which is written as the property value as it is.
            if (data == null)
                return null;
            var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(Board3dBodyModelDataContract));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                ser.WriteObject(ms, new Board3dBodyModelDataContract(data));
                ms.Flush();
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                return new System.IO.StreamReader(ms).ReadToEnd();
            }
        }
        
        private IdxSchema2.EDMDItem WriteComponentTypePart(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            BoardComponentType componentType, string shapeElementId)
        {
            var id = componentType.Id;
            // Ids are upper-cased invariantly. Two types whose ids differ only by case produce the
            // same assembly component id.
            var facetId = id.ToUpperInvariant() + "_COMPONENT";
            var assemblyComponent = new IdxSchema2.EDMDAssemblyComponent
            {
                id = facetId,
                ShapeElement = new string[] { shapeElementId },
                AssemblyComponentType = IdxSchema2.EDMDAssemblyComponentType.Physical,
                AssemblyComponentTypeSpecified = true
            };
            bodyItems.Add(assemblyComponent);

            var item = WriteItemForShape(bodyItems, componentType.Id, assemblyComponent.id);
            item.PackageName = new IdxSchema2.EDMDName[]
            {
                new IdxSchema2.EDMDName
                {
                    SystemScope = EcadSystemId,
                    ObjectName = id
                }
            };

            var properties = new IdxSchema2.EDMDUserSimpleProperty[]
            {
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "ComponentBodyModelData" }],
                    Value = Get3dBodyModelString(componentType.BodyShape.ModelData)
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "HEIGHT"
                    }],
                    Value = CoordToUnit(boardData, componentType.BodyShape.Height).ToString(CultureInfo.InvariantCulture)
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "PARTNUM"
                    }],
                    Value = id
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "CompanyComponentId"
                    }],
                    Value = componentType.HasCCID ? componentType.CompanyComponentId : null
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "DMSMODELNAME"
                    }],
                    Value = !string.IsNullOrEmpty(componentType.DMSComponentName) ? componentType.DMSComponentName : null
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentTypeItemGuid"
                    }],
                    Value = !string.IsNullOrEmpty(componentType.ItemGuid) ? componentType.ItemGuid : null
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentTypeRevisionGuid"
                    }],
                    Value = !string.IsNullOrEmpty(componentType.RevisionGuid) ? componentType.RevisionGuid : null
                }
            };
            var propertiesList = new List<IdxSchema2.EDMDUserSimpleProperty>(properties);

            var props = GetComponentTypePropertiesString(componentType);
            if (!string.IsNullOrEmpty(props))
            {
                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "Properties"
                    }],
                    Value = props
                });
            }
            propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
            {
                Key = [new IdxSchema2.EDMDName
                {
                    SystemScope = EcadSystemId,
                    ObjectName = "IsFromLocalPcbLibrary"
                }],
                Value = componentType.IsFromLocalPcbLibrary.ToString(CultureInfo.InvariantCulture)
            });

            if (componentType.BodyShape.ModelData != null)
            {
                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentBodyModelFileHash"
                    }],
                    Value = componentType.BodyShape.ModelData.ModelFileHash
                });
                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentBodyIsEcadProvidesRaw3dModel"
                    }],
                    Value = componentType.BodyShape.ModelData.IsEcadProvidesRaw3dModel ? bool.TrueString : bool.FalseString
                });
            }

            item.UserProperty = propertiesList.ToArray();
            return item;
        }

        private IdxSchema2.EDMDItem WriteHolePart(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            BoardHole hole, string shapeElementId)
        {
            // '@' is legal XML, so only other illegal characters are escaped in the part id.
            var partId = EncodeIllegalXmlChars(GetExtendedDesignator(hole).ToUpperInvariant());

            var feature = new IdxSchema2.EDMDInterStratumFeature
            {
                id = partId + "_FEATURE",
                ShapeElement = new string[] { shapeElementId },
                InterStratumFeatureType = hole.IsPlated ? IdxSchema2.EDMDInterStratumFeatureType.Via : IdxSchema2.EDMDInterStratumFeatureType.Hole
            };
            var properties = new IdxSchema2.EDMDUserSimpleProperty[]
            {
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "HoleType"
                    }],
                    Value = hole.HoleType.ToString()
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "HoleDiameter"
                    }],
                    Value = hole.Diameter.ToString(CultureInfo.InvariantCulture)
                }
            };
            var propertiesList = new List<IdxSchema2.EDMDUserProperty>(properties);
            var size = hole.Size;
            propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
            {
                Key = [new IdxSchema2.EDMDName
                {
                    SystemScope = EcadSystemId,
                    ObjectName = "HoleWidth"
                }],
                Value = hole.Size.X.ToString(CultureInfo.InvariantCulture)
            });
            propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
            {
                Key = [new IdxSchema2.EDMDName
                {
                    SystemScope = EcadSystemId,
                    ObjectName = "HoleHeight"
                }],
                Value = hole.Size.Y.ToString(CultureInfo.InvariantCulture)
            });

            feature.UserProperty = propertiesList.ToArray();
            bodyItems.Add(feature);
            return WriteItemForShape(bodyItems, partId + "_PART", feature.id);
        }

        private IdxSchema2.EDMDItem WriteCutoutPart(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            BoardCutout cutout, string shapeElementId)
        {
            var partId = EncodeIllegalXmlChars(cutout.Designator.ToUpperInvariant());

            var feature = new IdxSchema2.EDMDInterStratumFeature
            {
                id = partId + "_FEATURE",
                ShapeElement = new string[] { shapeElementId },
                InterStratumFeatureType = IdxSchema2.EDMDInterStratumFeatureType.Cutout
            };
            var properties = new IdxSchema2.EDMDUserSimpleProperty[]
            {
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "IsCutout"
                    }],
                    Value = "1"
                }
            };
            feature.UserProperty = properties;
            bodyItems.Add(feature);
            return WriteItemForShape(bodyItems, partId + "_PART", feature.id);
        }

        private IdxSchema2.EDMDKeepOut WriteKeepoutFeature(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            BoardArea keepout, string idPrefix, IdxSchema2.EDMDKeepConstraintPurpose purpose, string shapeElementId)
        {
            var featureId = EncodeIllegalXmlChars(idPrefix) + "_FEATURE";
            var feature = new IdxSchema2.EDMDKeepOut()
            {
                id = featureId,
                ShapeElement = new string[] { shapeElementId },
                Purpose = new IdxSchema2.EDMDKeepConstraintPurpose[] { purpose }
            };
            bodyItems.Add(feature);
            return feature;
        }

        private void WriteComponents(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, IEnumerable<BoardComponentType> componentTypes, bool baseline, ISet<BoardComponent> acceptedComponents)
        {
            string layTopCurrentName = null;
            string layBotCurrentName = null;
            if (boardData.BoardLayers.Count >= 2)
            {
                var layTop = boardData.BoardLayers.FirstOrDefault(x => x.LayerType == BoardLayerType.Single);
                if (layTop != null)
                {
                    layTopCurrentName = layTop.Name;
                }

                var layBot = boardData.BoardLayers.LastOrDefault(x => x.LayerType == BoardLayerType.Single);
                if (layBot != null)
                {
                    layBotCurrentName = layBot.Name;
                }
            }

            // Component types without a body shape are skipped completely, including all their
            // components.
            foreach (var componentType in componentTypes.Where(ct => ct.BodyShape != null))
            {
                try
                {
                    var layerIdPrefix = EncodeIllegalXmlChars(componentType.Id).ToUpperInvariant();
                    var bodyShape = componentType.BodyShape;
                    var shapeElementId = WriteShape(boardData, bodyItems, layerIdPrefix + "_GEOMETRY", bodyShape.Shape, bodyShape.StandoffHeight, bodyShape.Height, IdxSchema2.EDMDShapeElementType.PartFeature);
                    var item = WriteComponentTypePart(boardData, bodyItems, componentType, shapeElementId);

                    foreach (var component in componentType.Components)
                    {
                        try
                        {
                            var curveSetInstance = WriteInstanceItem(bodyItems,
                                                                        component.Id,
                                                                        component.Designator,
                                                                        item.id,
                                                                        baseline,
                                                                        acceptedComponents?.Contains(component));
                            curveSetInstance.Transformation = CreateTransformation(boardData, component.Location, component.Rotation, component.Placement);
                            if (component.InnerBodyRelativeToBoardTransform != null)
                            {
                                curveSetInstance.InnerBodyRelativeToBoardTransform =
                                    CreateInnerBodyTransformation(boardData, component.InnerBodyRelativeToBoardTransform);
                            }
                            if (component.ModelInComponentTransform != null)
                            {
                                curveSetInstance.InnerBodyInComponentTransform =
                                    CreateInnerBodyTransformation(boardData, component.ModelInComponentTransform);
                            }

                            var isLocked = component.IsLocked;
                            // In the designer host, a component with constraints is also reported
                            // as locked, so the mechanical side will not move it.
                            if (hostingEnvironmentService.HostProduct == HostProduct.MelnotroDesigner)
                            {
                                isLocked = component.IsLocked || component.HasConstraints;
                            }
                            var propertiesList = new List<IdxSchema2.EDMDUserProperty>(new IdxSchema2.EDMDUserSimpleProperty[]
                            {
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "IsFree3dBody" }],
                                    Value = component.IsFree3DBody.ToString(CultureInfo.InvariantCulture)
                                },
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "IsLocked" }],
                                    Value = isLocked.ToString(CultureInfo.InvariantCulture)
                                },
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "IsMcadUsesOwn3dModel" }],
                                    Value = component.IsMcadUsesOwn3dBody.ToString(CultureInfo.InvariantCulture)
                                },
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "Deepening" }],
                                    Value = component.Deepening.ToString()
                                }
                            });
                            propertiesList.AddRange(new IdxSchema2.EDMDUserSimpleProperty[]
                            {
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "Free3dBody_RotationX" }],
                                    Value = component.Free3DBody_RotationX.ToString(CultureInfo.InvariantCulture)
                                },
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "Free3dBody_RotationY" }],
                                    Value = component.Free3DBody_RotationY.ToString(CultureInfo.InvariantCulture)
                                },
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "Free3dBody_RotationZ" }],
                                    Value = component.Free3DBody_RotationZ.ToString(CultureInfo.InvariantCulture)
                                },
                                new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "Free3dBody_StandoffHeight" }],
                                    Value = component.Free3DBody_StandoffHeight.ToString(CultureInfo.InvariantCulture)
                                }
                            });
                            // STRATUMNAME is written only when both outer names were found.
                            // Anything not placed on top is assigned to the bottom layer.
                            if (layTopCurrentName != null && layBotCurrentName != null)
                            {
                                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "STRATUMNAME" }],
                                    Value = component.Placement == BoardComponentPlacement.Top ? layTopCurrentName : layBotCurrentName
                                });
                            }
                            if (!string.IsNullOrEmpty(component.BoardRegionName))
                            {
                                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                                {
                                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "BoardRegion" }],
                                    Value = component.BoardRegionName
                                });
                            }

                            curveSetInstance.UserProperty = propertiesList.ToArray();
                        }
                        catch (Exception ex)
                        {
                            errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_component, component.Designator, ex.Message), ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_component_type, componentType.Id, ex.Message), ex);
                }
            }
        }

        private void WriteHoles(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            IEnumerable<BoardHole> holes, bool baseline, ISet<BoardHole> acceptedHoles)
        {
            foreach (var hole in holes)
            {
                try
                {
                    // With no unique id, a null designator leaves a null prefix. The ids then
                    // start with "_GEOMETRY", and identical names from several such holes can
                    // repeat.
                    var layerIdPrefix = GetExtendedDesignator(hole)?.ToUpperInvariant();
                    //Curve set
                    var geometryId = layerIdPrefix + "_GEOMETRY";

                    var shape = boardGeometryService.GetHoleShape(hole);
                    // Hole shapes are flat terminals with zero bounds. Their depth is implied by
                    // the board.
                    var shapeElementId = WriteShape(boardData, bodyItems, geometryId, shape, 0, 0, IdxSchema2.EDMDShapeElementType.ComponentTerminal);
                    var item = WriteHolePart(boardData, bodyItems, hole, shapeElementId);
                    var curveSetInstance = WriteInstanceItem(bodyItems,
                                                                layerIdPrefix + "_INSTANCE",
                                                                hole.Designator,
                                                                item.id,
                                                                baseline,
                                                                acceptedHoles?.Contains(hole),
                                                                hole.OriginalDesignator,
                                                                hole.UniqueID);
                    if (hole.AssociatedComponentDesignator != null)
                    {
                        curveSetInstance.UserProperty = new IdxSchema2.EDMDUserProperty[]
                        {
                            new IdxSchema2.EDMDUserSimpleProperty
                            {
                                Key = [new IdxSchema2.EDMDName
                                {
                                    SystemScope = EcadSystemId,
                                    ObjectName = "ICMIDX_ATTRIBUTE_HOLE_ASSOCIATED_PART"
                                }],
                                Value = hole.AssociatedComponentDesignator
                            }
                        };
                    }
                    // Holes are always placed as if they were on top, so no mirroring is applied.
                    curveSetInstance.Transformation = CreateTransformation(boardData, hole.Location, hole.Rotation, BoardComponentPlacement.Top);
                }
                catch (Exception ex)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_hole, hole.Designator, ex.Message), ex);
                }
            }
        }

        private void WriteCutouts(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            IEnumerable<BoardCutout> cutouts, bool baseline, ISet<BoardCutout> acceptedCutouts)
        {
            foreach (var cutout in cutouts)
            {
                try
                {
                    // Unlike holes, the cutout prefix is not XML-encoded here. WriteShape and
                    // WriteCutoutPart encode it later.
                    var layerIdPrefix = cutout.Designator.ToUpperInvariant();
                    //Curve set
                    string shapeElementId;
                    var geometryId = layerIdPrefix + "_GEOMETRY";
                    shapeElementId = WriteShape(boardData, bodyItems, geometryId, cutout.Shape, 0, 0, IdxSchema2.EDMDShapeElementType.ComponentTerminal);

                    var item = WriteCutoutPart(boardData, bodyItems, cutout, shapeElementId);
                    var curveSetInstance = WriteInstanceItem(bodyItems,
                                                                layerIdPrefix + "_INSTANCE",
                                                                cutout.Designator,
                                                                item.id,
                                                                baseline,
                                                                acceptedCutouts?.Contains(cutout));
                    if (cutout.AssociatedComponentDesignator != null)
                    {
                        curveSetInstance.UserProperty = new IdxSchema2.EDMDUserProperty[]
                        {
                            new IdxSchema2.EDMDUserSimpleProperty
                            {
                                Key = [new IdxSchema2.EDMDName
                                {
                                    SystemScope = EcadSystemId,
                                    ObjectName = "ICMIDX_ATTRIBUTE_HOLE_ASSOCIATED_PART"
                                }],
                                Value = cutout.AssociatedComponentDesignator
                            }
                        };
                    }
                    curveSetInstance.Transformation = CreateTransformation(boardData, cutout.Location, cutout.Rotation, BoardComponentPlacement.Top);
                }
                catch (Exception ex)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_cutout, cutout.Designator, ex.Message), ex);
                }
            }
        }

        private void WriteKeepout(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, BoardArea keepout, string idPrefix, string shapeElementId, IdxSchema2.EDMDKeepConstraintPurpose purpose, bool baseline)
        {
            var feature = WriteKeepoutFeature(boardData, bodyItems, keepout, idPrefix, purpose, shapeElementId);

            // Any placement other than top or bottom is exported as ALL.
            var side = "ALL";
            switch (keepout.Placement)
            {
                case BoardComponentPlacement.Top:
                    side = "TOP";
                    break;
                case BoardComponentPlacement.Bottom:
                    side = "BOTTOM";
                    break;
            }

            var properties = new IdxSchema2.EDMDUserSimpleProperty[]
            {
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "SIDE"
                    }],
                    Value = side
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "RestrictsVia"
                    }],
                    Value = keepout.RestrictsVia ? "1" : "0"
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "RestrictsTrack"
                    }],
                    Value = keepout.RestrictsTrack ? "1" : "0"
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "RestrictsCopper"
                    }],
                    Value = keepout.RestrictsCopper ? "1" : "0"
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "RestrictsSMDPad"
                    }],
                    Value = keepout.RestrictsSMDPad ? "1" : "0"
                },

                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "RestrictsTHPad"
                    }],
                    Value = keepout.RestrictsTHPad ? "1" : "0"
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "Comment"
                    }],
                    Value = EncodeIllegalXmlChars(keepout.Comment)
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "Uid"
                    }],
                    Value = keepout.UniqueID
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "Name"
                    }],
                    Value = EncodeIllegalXmlChars(keepout.Designator)
                }
            };
            feature.UserProperty = properties;
        }

        private void WriteVias(List<IdxSchema2.EDMDObject> bodyItems, IEnumerable<BoardVia> vias)
        {
            int i = 0;
            foreach (var via in vias)
            {
                var feature = new IdxSchema2.EDMDInterStratumFeature()
                {
                    id = $"{IdxSchema2.EDMDInterStratumFeatureType.Via}{i}_FEATURE",
                    InterStratumFeatureType = IdxSchema2.EDMDInterStratumFeatureType.Via
                };
                var properties = new IdxSchema2.EDMDUserSimpleProperty[]
                {
                    new IdxSchema2.EDMDUserSimpleProperty
                    {
                        Key = [new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = "LocationX"
                        }],
                        Value = via.Location.X.ToString()
                    },
                    new IdxSchema2.EDMDUserSimpleProperty
                    {
                        Key = [new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = "LocationY"
                        }],
                        Value = via.Location.Y.ToString()
                    },
                    new IdxSchema2.EDMDUserSimpleProperty
                    {
                        Key = [new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = "CopperDiameter"
                        }],
                        Value = via.CopperDiameter.ToString()
                    },
                    new IdxSchema2.EDMDUserSimpleProperty
                    {
                        Key = [new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = "HoleDiameter"
                        }],
                        Value = via.HoleDiameter.ToString()
                    },
                    new IdxSchema2.EDMDUserSimpleProperty
                    {
                        Key = [new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = "StartLayerName"
                        }],
                        Value = via.StartLayerName
                    },
                    new IdxSchema2.EDMDUserSimpleProperty
                    {
                        Key = [new IdxSchema2.EDMDName
                        {
                            SystemScope = EcadSystemId,
                            ObjectName = "EndLayerName"
                        }],
                        Value = via.EndLayerName
                    }
                };
                var propertiesList = new List<IdxSchema2.EDMDUserProperty>(properties);

                feature.UserProperty = propertiesList.ToArray();
                bodyItems.Add(feature);
                i++;
            }
        }

        private void WriteKeepouts(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, IEnumerable<BoardArea> keepouts, bool baseline)
        {
            var keepoutIndex = 0;
            foreach (var keepout in keepouts)
            {
                var idPrefix = "KEEPOUT_" + keepoutIndex;
                var geometryId = idPrefix + "_GEOMETRY";
                var shapeElementId = WriteShape(boardData, bodyItems, geometryId, keepout.Shape, 0, 0, IdxSchema2.EDMDShapeElementType.NonFeatureShapeElement);
                // Keep-outs are written as component-placement constraints, whatever their
                // restriction flags are.
                WriteKeepout(boardData, bodyItems, keepout, idPrefix + "_COMPONENT", shapeElementId, IdxSchema2.EDMDKeepConstraintPurpose.ComponentPlacement, baseline);
                keepoutIndex++;
            }
        }

        /// <summary>
        /// Same as WriteComponentTypePart, but without the component type flags, DMS model name and
        /// IsFromLocalPcbLibrary.
        /// </summary>
        private IdxSchema2.EDMDItem WriteVariantComponentTypePart(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems,
            BoardComponentType componentType, string shapeElementId)
        {
            var id = componentType.Id;
            var facetId = id.ToUpperInvariant() + "_COMPONENT";
            var assemblyComponent = new IdxSchema2.EDMDAssemblyComponent
            {
                id = facetId,
                ShapeElement = new string[] { shapeElementId }
            };
            bodyItems.Add(assemblyComponent);

            var item = WriteItemForShape(bodyItems, componentType.Id, assemblyComponent.id);
            item.PackageName = new IdxSchema2.EDMDName[]
            {
                new IdxSchema2.EDMDName
                {
                    SystemScope = EcadSystemId,
                    ObjectName = id
                }
            };

            var properties = new IdxSchema2.EDMDUserSimpleProperty[]
            {
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName { SystemScope = EcadSystemId, ObjectName = "ComponentBodyModelData" }],
                    Value = Get3dBodyModelString(componentType.BodyShape.ModelData)
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "HEIGHT"
                    }],
                    Value = CoordToUnit(boardData, componentType.BodyShape.Height).ToString(CultureInfo.InvariantCulture)
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "PARTNUM"
                    }],
                    Value = id
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "CompanyComponentId"
                    }],
                    Value = componentType.HasCCID ? componentType.CompanyComponentId : null
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentTypeItemGuid"
                    }],
                    Value = !string.IsNullOrEmpty(componentType.ItemGuid) ? componentType.ItemGuid : null
                },
                new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentTypeRevisionGuid"
                    }],
                    Value = !string.IsNullOrEmpty(componentType.RevisionGuid) ? componentType.RevisionGuid : null
                }
            };
            var propertiesList = new List<IdxSchema2.EDMDUserSimpleProperty>(properties);

            var props = GetComponentTypePropertiesString(componentType);
            if (!string.IsNullOrEmpty(props))
            {
                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "Properties"
                    }],
                    Value = props
                });
            }
            if (componentType.BodyShape.ModelData != null)
            {
                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentBodyModelFileHash"
                    }],
                    Value = componentType.BodyShape.ModelData.ModelFileHash
                });
                propertiesList.Add(new IdxSchema2.EDMDUserSimpleProperty
                {
                    Key = [new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = "ComponentBodyIsEcadProvidesRaw3dModel"
                    }],
                    Value = componentType.BodyShape.ModelData.IsEcadProvidesRaw3dModel ? bool.TrueString : bool.FalseString
                });
            }

            item.UserProperty = propertiesList.ToArray();
            return item;
        }

        private void WriteProjectVariant(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, BoardVariant variant)
        {
            // The Name uses the variant's name, while the id uses its unique id. Component
            // variations are prefixed with the name, so two variants with the same name share
            // variation ids.
            var projectVariantId = "_PROJECT_VARIANT_" + variant.Name;
            var projectVbId = "_PROJECT_VARIANT_" + variant.UniqueId;
            var projectVariant = new IdxSchema2.EDMDItem
            {
                id = projectVbId,
                Name = projectVariantId,
                Description = variant.Description,
                ItemType = IdxSchema2.EDMDItemType.single,
                ItemInstance = variant.Variations.Select(c => CreateComponentVariation(boardData, c, projectVariantId)).ToArray()
            };
            bodyItems.Add(projectVariant);
        }

        private IdxSchema2.EDMDItemInstance CreateComponentVariation(IDesignData boardData, ComponentVariation componentVariation, string prefix)
        {
            // Variation ids are the prefix plus the designator, so they are unique only within one
            // variant.
            var variationName = prefix + "_COMPONENT_VARIATION_" + componentVariation.Designator;
            var curveSetInstance = new IdxSchema2.EDMDItemInstance
            {
                id = variationName,
                Name = variationName,
                InstanceName =
                [
                    new IdxSchema2.EDMDName
                    {
                        SystemScope = EcadSystemId,
                        ObjectName = componentVariation.Designator
                    }
                ],
                Description = GetComponentVariationString(componentVariation)
            };
            if (componentVariation.ModelInComponentTransform != null)
            {
                curveSetInstance.InnerBodyInComponentTransform =
                    CreateInnerBodyTransformation(boardData, componentVariation.ModelInComponentTransform);
            }
            return curveSetInstance;
        }

        private string GetComponentVariationString(ComponentVariation data)
        {
            if (data == null)
                return null;
            return data.SaveToString();
        }

        private void WriteVariants(IDesignData boardData, List<IdxSchema2.EDMDObject> bodyItems, BoardVariants variants)
        {
            foreach (var componentType in variants.ComponentTypeVariantLibrary)
            {
                try
                {
                    var layerIdPrefix = componentType.Id.ToUpperInvariant();
                    var bodyShape = componentType.BodyShape;
                    if (bodyShape != null)
                    {
                        var shapeElementId = WriteShape(boardData, bodyItems, layerIdPrefix + "_GEOMETRY", bodyShape.Shape, bodyShape.StandoffHeight, bodyShape.Height, IdxSchema2.EDMDShapeElementType.PartFeature);
                        var item = WriteVariantComponentTypePart(boardData, bodyItems, componentType, shapeElementId);
                    }
                }
                catch (Exception ex)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_variant_component_type, componentType.Id, ex.Message), ex);
                }
            }

            foreach (var projectVariant in variants.Variants)
            {
                try
                {
                    WriteProjectVariant(boardData, bodyItems, projectVariant);
                }
                catch (Exception ex)
                {
                    errorHandlingService.LogError(string.Format(Properties.LocalizedStrings.Unable_export_project_variant, projectVariant.Name, ex.Message), ex);
                }
            }
        }

        private IdxSchema2.EDMDTransformation CreateInnerBodyTransformation(IDesignData boardData, BodyTransformation bodyTransformation)
        {
            // Translations are rounded to the nearest int by Convert.ToInt32 before unit
            // conversion. Rotations are passed through as they are.
            double offsetX = CoordToUnit(boardData, Convert.ToInt32(bodyTransformation.TranslationX));
            double offsetY = CoordToUnit(boardData, Convert.ToInt32(bodyTransformation.TranslationY));
            double offsetZ = CoordToUnit(boardData, Convert.ToInt32(bodyTransformation.TranslationZ));

            double rotationX = bodyTransformation.RotationX;
            double rotationY = bodyTransformation.RotationY;
            double rotationZ = bodyTransformation.RotationZ;

            var matrix = MathUtilities.GetTransformationMatrix(rotationX, rotationY, rotationZ, offsetX, offsetY, offsetZ);

            return matrix.ConvertDoubleMatrixToTransformation();
        }

        private IdxSchema2.EDMDTransformation CreateTransformation(IDesignData boardData, BoardPoint location, double rotation, BoardComponentPlacement placement)
        {
            var angle = MathUtilities.DegreesToRadians(rotation);
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            // Cosine and sine values near zero are snapped to 0, so that the matrix has exact
            // zeros at multiples of 90°. For example, cos 90° is about 6e-17, which becomes 0.
            if (Math.Abs(cos) < 10e-8)
            {
                cos = 0;
            }
            if (Math.Abs(sin) < 10e-8)
            {
                sin = 0;
            }
            var xx = cos;
            var xy = -sin;
            var yx = sin;
            // Bottom placement mirrors the Y axis by negating yy.
            var yy = cos * (placement == BoardComponentPlacement.Top ? 1 : -1);
            if (cos == 0)
            {
                // When cos is 0 the yy mirror has no effect, so for 90° and 270° the mirror is
                // applied to yx instead. For example, 90° on the bottom gives xy = -1 and yx = -1.
                yx = sin * (placement == BoardComponentPlacement.Top ? 1 : -1);
            }
            var rot = new IdxSchema2.EDMDTransformation
            {
                xx = xx,
                xy = xy,
                yx = yx,
                yy = yy,
                tx = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, location.X) },
                ty = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, location.Y) },
                tz = new IdxSchema2.EDMDLengthProperty { Value = CoordToUnit(boardData, location.Z) }
            };
            return rot;
        }

        private void EnsureLayersHaveUniqueNames(IEnumerable<BoardLayer> layers)
        {
            // The grouping is lazy and is evaluated twice, once by Count and once by the loop. It
            // is case-sensitive, so names differing only by case count as distinct.
            var layersWithDuplicateNames = layers.GroupBy(x => x.Name).Where(x => x.Count() > 1);

            const string exceptionStringFormat = "Cannot export board layers with non-unique names: {0}.";

            var layersWithDuplicateNamesCount = layersWithDuplicateNames.Count();
            if (layersWithDuplicateNamesCount == 0)
            {
                return;
            }

            var duplicateLayerNamesString = string.Empty;
            var index = 0;
            foreach (var layersWithDuplicateName in layersWithDuplicateNames)
            {
                // The duplicates are listed quoted and separated by commas. For example, two
                // repeated names A and B give "'A', 'B'".
                duplicateLayerNamesString += $"'{layersWithDuplicateName.Key}'";
                if (index < layersWithDuplicateNamesCount - 1)
                {
                    duplicateLayerNamesString += ", ";
                }

                index++;
            }

            throw new Exception(string.Format(exceptionStringFormat, duplicateLayerNamesString));
        }

        public void ExportDesign(IDesignData collaborationDataOriginal, Stream targetStream,
            UiProgressData progressData = null)
        {
            // Advances the progress bar by one step and reports whether the export may continue.
            // Without progress data, the export always continues.
            bool updateProgress()
            {
                if (progressData != null)
                {
                    progressData.IncProgress();
                    return !progressData.Cancelled;
                }
                return true;
            }
            // The unit is forced to the native coordinate system before anything is written. Every
            // later CoordToUnit call and the length-unit item depend on it, so the data set always
            // declares microinch as its fundamental unit, whatever unit the caller set.
            collaborationDataOriginal.Unit = BoardUnitType.Coord;
            // copperRegionIndex is an instance field that WriteCopperRegion advances across all
            // layers. It is reset here so that the shape ids of one export do not continue
            // numbering from the previous one.
            copperRegionIndex = 0;
            // There are 20 steps, and this method calls updateProgress at most ten times, so the
            // bar may stop short of full when the export finishes.
            progressData?.StartNewProgress("Exporting data", 20);
            var collaborationData = collaborationDataOriginal;
            var dataSet = new IdxSchema2.EDMDDataSet
            {
                ProcessInstruction = [new IdxSchema2.EDMDProcessInstructionSendInformation()]
            };
            var header = new IdxSchema2.EDMDHeader
            {
                CreatorSystem = "product v xx.xx"
            };
            dataSet.Header = header;
            var bodyItems = new List<IdxSchema2.EDMDObject>();
            var designSummaryProperties = new List<IdxSchema2.EDMDUserProperty>();

            WriteEdmdSystem(bodyItems);
            WriteLengthUnit(collaborationData, header, bodyItems, designSummaryProperties);
            WriteIdxVersion(header);

            // On cancellation the method returns before SaveData, so nothing is written to
            // targetStream.
            if (!updateProgress())
                return;

            WriteCoordinateSystemTranslation(collaborationData, designSummaryProperties);
            WriteBoardOrigin(collaborationData, designSummaryProperties);
            WriteBoardOffsetMcadToEcadOrigin(collaborationData, designSummaryProperties);

            if (!updateProgress())
                return;

            // Everything in this export is written as baseline. The same flag, inverted, means
            // actual copper geometry is always written for vias.
            var layerBaseline = true;
            WriteLayers(collaborationData, bodyItems, collaborationData.LayersExportMode,
                do_NotWriteActualCopperGeometry: !layerBaseline, designSummaryProperties);

            if (!updateProgress())
                return;

            // Passing null as the accepted set leaves the Accept property off every instance,
            // because acceptedComponents?.Contains yields null.
            WriteComponents(collaborationData, bodyItems, collaborationData.ComponentTypes, layerBaseline, null);

            if (!updateProgress())
                return;

            WriteHoles(collaborationData, bodyItems, collaborationData.Holes, layerBaseline, null);

            if (!updateProgress())
                return;

            WriteCutouts(collaborationData, bodyItems, collaborationData.Cutouts, layerBaseline, null);

            if (!updateProgress())
                return;
            if (collaborationData.BoardAreas != null)
                WriteKeepouts(collaborationData, bodyItems, collaborationData.BoardAreas, layerBaseline);

            if (!updateProgress())
                return;

            if (collaborationData.Vias != null)
                WriteVias(bodyItems, collaborationData.Vias);

            if (!updateProgress())
                return;

            if (collaborationData.Variants != null)
                WriteVariants(collaborationData, bodyItems, collaborationData.Variants);

            // The summary properties must all be added before WriteDesignSummary copies the list
            // into an array. Anything added afterwards would not appear in the output.
            WriteBoardNameAndRevision(collaborationData, designSummaryProperties, 1);
            WriteBoardRFVersion(collaborationData, designSummaryProperties);
            WriteBoardColor(collaborationData, designSummaryProperties);
            WriteBoardCoreColor(collaborationData, designSummaryProperties);
            WriteBoardCoreOpacity(collaborationData, designSummaryProperties);
            WriteDesignSummary(designSummaryProperties.ToArray(), bodyItems);
            // Messages must be non-null. An empty list still produces an empty MESSAGES_SOURCE
            // external source.
            WriteDesignMessages(collaborationData.Messages.ToArray(), bodyItems);
            var dataSetBody = new IdxSchema2.EDMDDataSetBody()
            {
                Items = bodyItems.ToArray()
            };
            dataSet.Body = dataSetBody;

            if (!updateProgress())
                return;

            // SaveData runs only after the body is assembled. A failure here propagates to the
            // caller, unlike the per-item failures above, which are only logged.
            dataSerializationService.SaveData(dataSet, targetStream);

            updateProgress();
        }

        /// <summary>
        /// This writes a multi-board assembly. No unit is forced and there is no progress or
        /// cancellation. An unsupported child kind throws and ends the export.
        /// </summary>
        public void ExportMBADesign(IMbaDesignData designData, Stream targetStream)
        {
            var dataSet = new IdxSchema2.EDMDDataSet
            {
                ProcessInstruction = [new IdxSchema2.EDMDProcessInstructionSendInformation()],
                Header = CreateHeader("product v xx.xx", designData.Unit, "2.0", "MBA")
            };

            var bodyItems = new List<IdxSchema2.EDMDObject>
            {
                EdmdSystem(),
                EdmdLength(designData.Unit),
                DesignSummary(designData, designData.Unit, 1)
            };

            foreach (var mbaObject in designData.Children)
            {
                WriteMbaObject(bodyItems, mbaObject);
            }
            dataSet.Body = new IdxSchema2.EDMDDataSetBody() {Items = bodyItems.ToArray()};
            dataSerializationService.SaveData(dataSet, targetStream);
        }

        #region Imports

        [Import] private IMeasurementUnitsService measurementUnitsService;
        [Import] private IBoardGeometryService boardGeometryService;
        [Import] private IHostingEnvironmentService hostingEnvironmentService;
        [Import] private IDataSerializationService dataSerializationService;
        private int copperRegionIndex;

        #endregion
    }

    // Another version's copies of BoardLayerDataContract, BoardCopperLayerDataContract, Board3dBodyModelDataContract and
    // TupleDataContract, which BoardLayer.cs and Board3dBodyModelDataContract.cs hold over 006's model. Left out (README).
#if OTHER_VERSION
    #region DataContract for serialization
    [System.Runtime.Serialization.DataContract]
    public class BoardLayerDataContract
    {
        public BoardLayerDataContract()
        {

        }

        /// <summary>
        /// Copies only the fields that are serialized into the BoardLayers summary.
        /// </summary>
        public BoardLayerDataContract(BoardLayer layer)
        {
            LayerType = layer.LayerType;
            LayerPosition = layer.LayerPosition;
            Name = layer.Name;
            Thickness = layer.Thickness;
        }

        [System.Runtime.Serialization.DataMember] public BoardLayerType LayerType;
        [System.Runtime.Serialization.DataMember] public BoardLayerPosition LayerPosition;
        [System.Runtime.Serialization.DataMember] public string Name;
        [System.Runtime.Serialization.DataMember] public int Thickness;
    }

    [System.Runtime.Serialization.DataContract]
    public class BoardCopperLayerDataContract
    {
        public BoardCopperLayerDataContract()
        {

        }

        public BoardCopperLayerDataContract(BoardCopperLayer layer)
        {
            LayerName = layer.LayerName;
            GeometryType = layer.GeometryType;
        }

        [System.Runtime.Serialization.DataMember] public string LayerName;
        [System.Runtime.Serialization.DataMember] public BoardDataGeometryType GeometryType;
    }

    [System.Runtime.Serialization.DataContract]
    public class Board3dBodyModelDataContract
    {
        public Board3dBodyModelDataContract()
        {

        }

        /// <summary>
        /// Null data leaves every member at its default.
        /// </summary>
        public Board3dBodyModelDataContract(Board3dBodyModelData data)
        {
            if (data != null)
            {
                ModelFileExtension = data.ModelFileExtension;
                ModelFileDisplayName = data.ModelFileDisplayName;
                ModelFilePublishPath = data.ModelFilePublishPath;
                ModelFileHash = data.ModelFileHash;
                ModelFileStore = data.ModelFileStore;
                IsEcadProvidesRaw3dModel = data.IsEcadProvidesRaw3dModel;
                ToleranceSmoothingLevel = data.ToleranceSmoothingLevel;
                IsCylindricalModel = data.IsCylindricalModel;
                ModelGapThickness = data.ModelGapThickness;
                DmsToken = data.DmsToken;
                DmsVersion = data.DmsVersion;
                DmsModelICMUrl = data.DmsModelICMUrl;
            }
        }

        [System.Runtime.Serialization.DataMember] public string ModelFileExtension { get; set; }
        [System.Runtime.Serialization.DataMember] public string ModelFileDisplayName { get; set; }
        [System.Runtime.Serialization.DataMember] public string ModelFilePublishPath { get; set; }
        [System.Runtime.Serialization.DataMember] public string ModelFileHash { get; set; }
        [System.Runtime.Serialization.DataMember] public int ModelFileStore { get; set; }
        [System.Runtime.Serialization.DataMember] public long ToleranceSmoothingLevel { get; set; }
        [System.Runtime.Serialization.DataMember] public long ModelGapThickness { get; set; }
        [System.Runtime.Serialization.DataMember] public string DmsToken { get; set; }
        [System.Runtime.Serialization.DataMember] public string DmsVersion { get; set; }
        [System.Runtime.Serialization.DataMember] public string DmsModelICMUrl { get; set; }
        [System.Runtime.Serialization.DataMember] public bool IsEcadProvidesRaw3dModel { get; set; }
        [System.Runtime.Serialization.DataMember] public bool IsCylindricalModel { get; set; }
    }

    [System.Runtime.Serialization.DataContract]
    public class TupleDataContract<T1, T2>
    {
        public TupleDataContract()
        {

        }
        public TupleDataContract(Tuple<T1, T2> tuple)
        {
            Item1 = tuple.Item1;
            Item2 = tuple.Item2;
        }

        [System.Runtime.Serialization.DataMember] public T1 Item1;
        [System.Runtime.Serialization.DataMember] public T2 Item2;
    }
    #endregion
#endif
}
