/*
 * Wraps a harness layout connection point data object as a schematic engine object. Style,
 * connectors, bundle links, name visibility, border color and designator lock are read and written
 * straight on that data object. The visible text lives in a separate designator field object:
 * text, identifier, increment, sizing and invalidation all route through it, and it is reported as
 * a field object. Parameter and physical-model handling are forwarded to helper objects built
 * around this instance. Instances are made through Create, which runs Init after the protected
 * constructor.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Events.EventObjects.Orida;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Repository.Tda;
using Melnotro.Sch.DataModel.Services;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Visitors;
using Autofac;
using Basic;
using NLog;
using rt_basic;
using Rt_Schematic;
using RT_SchEngine.Utils;
using RT_SchLegacyDataModel;
using RT_SchOid;
using System;
using System.Collections.Generic;
using System.Linq;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_SchDocumentManager;
using RT_SchDataModel.Utils;
using SCHInterfaces;
using RT_SchEngine;
using RT_SchData;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    /// <summary>
    /// Most interface members are thin forwards to the typed data object, the designator, or one of
    /// the three helper objects held in the fields below.
    /// </summary>
    public class SchHarnessLayoutConnectionPoint : SchHarnessAssociatedPartsOwner, ISch_HarnessLayoutConnectionPoint,
        ISch_Label, ISch_GraphicalObject, ISch_BasicContainer,
        ISchHarnessLayoutConnectionPoint, ILabel, IGraphicalObject, IBasicContainer,
        ISch_ParametrizedGroup, IParametrizedGroup,
        ISchPhysicalModelsOwner, 
        IDesignatorOwner, ISch_HarnessDesignatorAndCommentOwner, IWiresNodeObject
    {
        #region Members
        /// <summary>
        /// Handles parameter creation, import, positioning and removal for this object; every
        /// parameter member below forwards here.
        /// </summary>
        private readonly ParametrizedGroupImplementation parametrizedImplementation;
        /// <summary>
        /// Performs physical-model updates, removals and post-restore work on behalf of this
        /// object.
        /// </summary>
        private readonly SchPhysicalModelsOwnerImplementation physicalModelsOwnerImplementation;
        /// <summary>
        /// Field object that holds the connection point's displayed text. GetState_Text,
        /// SetState_Text, IncrementString and GetState_IdentifierString all work on it instead of
        /// on this object.
        /// </summary>
        private readonly SchDesignator designator;
        /// <summary>
        /// Used only by ResetDesignator, which passes it the designator field.
        /// </summary>
        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        #endregion

        /// <summary>
        /// Typed view of the data object, set once in the constructor; every state getter and
        /// setter in this class reads or writes through it.
        /// </summary>
        private SchDataHarnessLayoutConnectionPoint DataObject { get; }

        #region Constructors
        protected SchHarnessLayoutConnectionPoint(SchDataHarnessLayoutConnectionPoint dataObject) : base(dataObject)
        {
            // A null argument falls back to the base class's data object cast to the connection
            // point type. The next line dereferences DataObject, so one of the two must yield a
            // connection point data object.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessLayoutConnectionPoint;
            // If the data designator already has an engine SchDesignator as its owner, that
            // instance is reused so both refer to one designator; otherwise a new one is created
            // from the data designator.
            designator = ((ISchDataObject)DataObject.GetDesignator()).GetOwner() as SchDesignator ??
                         SchDesignator.Create((SchDataDesignator)DataObject.GetDesignator());
            // The helpers receive this instance and are built only after DataObject and designator
            // are assigned.
            parametrizedImplementation = new ParametrizedGroupImplementation(this);
            physicalModelsOwnerImplementation = new SchPhysicalModelsOwnerImplementation(this);
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
        }

        /// <summary>
        /// Public construction path: the constructor is protected, and Init must run after it.
        /// CreateInstance also goes through here, so copies made by the base class are initialised
        /// the same way.
        /// </summary>
        public static SchHarnessLayoutConnectionPoint Create(SchDataHarnessLayoutConnectionPoint dataObject)
        {
            var connectionPoint = new SchHarnessLayoutConnectionPoint(dataObject);
            connectionPoint.Init();
            return connectionPoint;
        }

        /// <summary>
        /// A data object of another type reaches Create as null, and the constructor then falls
        /// back to the base data object.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataHarnessLayoutConnectionPoint);
        }

        /// <summary>
        /// With byDataObject true, only the base defaults apply and the stored state is kept.
        /// Otherwise the default text is written, the designator gets its own defaults, and the
        /// text is set again so the designator ends with CP1 whatever its defaults do.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            if (byDataObject)
            {
                return;
            }

            SetState_Text("CP1");
            designator.SetState_Default(unit, false, false);
            designator.SetState_Text("CP1");
            SetOwnerContainerForFieldObjects();
            // Repositioning runs last, after the designator's text and defaults are in place, so
            // its XSize reflects the final text.
            ResetDesignatorPosition();
        }
        
        /// <summary>
        /// Has no effect unless the designator is autopositioned. Otherwise it centres the
        /// designator horizontally on the point and places it 700000 units higher. Example:
        /// location (1000000, 2000000) and designator XSize 600000 give (700000, 2700000), with
        /// orientation reset to 0 degrees.
        /// </summary>
        public void ResetDesignatorPosition()
        {
            if (!designator.GetState_Autoposition())
            {
                return;
            }

            var location = GetState_Location();
            var x = location.X - designator.GetState_XSize() / 2;
            var y = location.Y + 700000;

            designator.MoveToXY(x, y);
            designator.SetState_Orientation(TRotationBy90.eRotate0);
            designator.UpDateFontFromOrientation();
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessLayoutConnectionPoint;
        }
        
        /// <summary>
        /// Paired with the GetFieldObjects override below, which appends the designator to the
        /// field-object list.
        /// </summary>
        protected override bool HasFieldObjects()
        {
            return true;
        }
        #endregion
        
        /// <summary>
        /// Returns true when the base parameters or the integer Style value changed anything. If a
        /// Repeat parameter is processed, the result is forced to false even when Style or base
        /// values were applied.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            var isModified = base.SetFromParameters(parameters);
            isModified |= ParameterUtils.Process(parameters, "Style",
                new Action<int>(v => DataObject.Style = (THarnessLayoutConnectionPointStyle) v));

            if (ParameterUtils.Process(parameters, "Repeat"))
            {
                isModified = false;
            }

            return isModified;
        }

        /// <summary>
        /// Post-restore work here consists of refreshing the physical models through the helper.
        /// </summary>
        protected override void UpdateAfterRestore()
        {
            physicalModelsOwnerImplementation.UpdateAfterRestore();
        }

        #region Properties
        #region Shared - HLCP

        public void SetState_Style(THarnessLayoutConnectionPointStyle style)
        {
            DataObject.Style = style;
        }

        public THarnessLayoutConnectionPointStyle GetState_Style()
        {
            return DataObject.Style;
        }

        public string GetState_ConnectedBundleUniqueId(int index)
        {
            return DataObject.ConnectedBundlesUniqueIds[index];
        }

        public int GetState_ConnectedBundlesUniqueIdsCount()
        {
            return DataObject.ConnectedBundlesUniqueIds.Count;
        }
        #endregion
        
        #region Shared - HLCP Owner

        public bool GetState_IsConnectedToAnyBundle()
        {
            return DataObject.IsConnectedToAnyBundle();
        }

        /// <summary>
        /// Returns the owner of the indexed connected bundle cast to ISch_HarnessBundle, or null
        /// when that owner does not implement it. GetState_ConnectedBundle does the same for
        /// ISchHarnessBundle.
        /// </summary>
        public ISch_HarnessBundle GetState_ConnectedSchBundle(int index)
        {
            return DataObject.ConnectedBundle(index).Owner as ISch_HarnessBundle;
        }

        public ISchHarnessBundle GetState_ConnectedBundle(int index)
        {
            return DataObject.ConnectedBundle(index).Owner as ISchHarnessBundle;
        }

        public int GetState_ConnectedBundlesCount()
        {
            return DataObject.ConnectedBundlesCount();
        }
        #endregion
        
        #region Shared - Connectors
        public int GetState_ConnectorsCount()
        {
            return DataObject.Connectors.Count;
        }

        /// <summary>
        /// A direct cast, so an entry that does not implement the connector interface raises
        /// InvalidCastException.
        /// </summary>
        public ISch_HarnessLayoutConnectionPointConnector GetState_Connector(int index)
        {
            return (ISch_HarnessLayoutConnectionPointConnector)DataObject.Connectors[index];
        }

        /// <summary>
        ///     Adds a connector to the HLCP
        /// </summary>
        /// <param name="connectorUniqueId">Unique id of the connector</param>
        /// <returns>The connector that has been added</returns>
        public ISch_HarnessLayoutConnectionPointConnector AddConnector(string connectorUniqueId)
        {
            return (ISch_HarnessLayoutConnectionPointConnector)DataObject.AddConnector(connectorUniqueId, false);
        }

        /// <summary>
        ///     Removes a connector from the HLCP
        /// </summary>
        /// <param name="connectorUniqueId">Unique id of the connector to be removed</param>
        public void RemoveConnector(string connectorUniqueId)
        {
            DataObject.RemoveConnector(connectorUniqueId);
        }

        #endregion
        #region Private - HLCP

        /// <summary>
        ///     Sets label visibility
        /// </summary>
        /// <param name="value">True / False</param>
        public void SetState_ShowName(bool value)
        {
            DataObject.ShowName = value;
        }

        /// <summary>
        ///     Gets label visibility
        /// </summary>
        /// <returns>True, if label is visible; False, otherwise</returns>
        public bool GetState_ShowName()
        {
            return DataObject.ShowName;
        }

        /// <summary>
        ///     Sets border color
        /// </summary>
        /// <param name="color">Border color</param>
        public void SetState_BorderColor(uint color)
        {
            DataObject.BorderColor = color;
        }

        /// <summary>
        ///     Gets border color
        /// </summary>
        /// <returns>Border color</returns>
        public uint GetState_BorderColor()
        {
            return DataObject.BorderColor;
        }
        #endregion

        #region Protected - Connectors
        /// <summary>
        ///     Removes all connectors from the HLCP
        /// </summary>
        public void RemoveAllConnectors()
        {
            // Clears the data object's connector list in one step instead of removing each unique
            // id through RemoveConnector.
            DataObject.Connectors.Clear();
        }

        /// <summary>
        ///     Determines whether the HLCP contains the given connector
        /// </summary>
        /// <param name="connectorUniqueId">Connector unique id</param>
        /// <returns>True, if the HLCP contains the given connector; false, otherwise</returns>
        public bool ContainsConnector(string connectorUniqueId)
        {
            // Membership is decided by whether a lookup by unique id returns a non-null connector.
            return DataObject.GetConnectorByConnectorId(connectorUniqueId) != null;
        }
        #endregion

        public override bool CanDragWires()
        {
            return true;
        }

        /// <summary>
        /// Returns the same value as GetState_Text, since both read the designator's text.
        /// </summary>
        public override string GetState_IdentifierString()
        {
            return designator.GetState_Text();
        }
        /// <summary>
        /// Non-insulator styles get an 800000-unit square centred on the point. For the insulator
        /// style, the box starts as the bare point and is grown by a default insulator shape
        /// pointing along +X with medium line width. Every connected bundle vertex lying exactly on
        /// the point then adds another shape aimed along that bundle.
        /// </summary>
        protected override TCoordRect CalculateBoundingRectangle()
        {
            var location = GetState_Location();
            if (GetState_Style() == THarnessLayoutConnectionPointStyle.eHLInsulator)
            {
                var insulationBb = new TCoordRect { Left = location.X, Bottom = location.Y, Right = location.X, Top = location.Y };
                InsulatorEndPointBB(location, 1.0f, 0.0f, TSize.eMedium, ref insulationBb);
                if (GetState_IsConnectedToAnyBundle())
                {
                    var connectedBundlesCount = GetState_ConnectedBundlesCount();
                    for (var i = 0; i < connectedBundlesCount; i++)
                    {
                        var bundle = GetState_ConnectedBundle(i);
                        if (bundle == null)
                        {
                            continue;
                        }

                        var vertexCount = bundle.GetState_VerticesCount();
                        // Bundle vertices are addressed from 1 to vertexCount inclusive here and
                        // in CalculateInsulatorEndPoint.
                        for (var j = 1; j <= vertexCount; j++)
                        {
                            var v = bundle.GetState_Vertex(j);
                            // Matching uses exact coordinates. A bundle that touches the point at
                            // several vertices adds one shape for each of them.
                            if (v.X == location.X && v.Y == location.Y)
                            {
                                CalculateInsulatorEndPoint(j, vertexCount, bundle, location, ref insulationBb);
                            }
                        }
                    }
                }
                return insulationBb;
            }
            return new TCoordRect
            {
                Left = location.X - 400000,
                Bottom = location.Y - 400000,
                Right = location.X + 400000,
                Top = location.Y + 400000
            };
        }

        /// <summary>
        /// A null increment string is treated as empty. The designator's text is incremented in
        /// place and written back, and its area is then invalidated so the new text is redrawn.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            incStringA = incStringA ?? string.Empty;
            var text = designator.GetState_Text();
            RtUtilEx.GeneralStringInc(ref text, incStringA, removeLeadingZero);
            designator.SetState_Text(text);
            InvalidateTextRect();
        }

        /// <summary>
        /// Invalidates the rectangle around the text.
        /// </summary>
        public override void InvalidateTextRect()
        {
            // Invalidates the designator's area first, then this object's own.
            designator.InvalidateTextRect();
            base.InvalidateTextRect();
        }

        /// <summary>
        /// Sets the size of xsize and ySize based on the text and its font.
        /// </summary>
        public override void SetState_xSizeySize()
        {
            // Sizes this object first, then the designator from its own text and font.
            base.SetState_xSizeySize();
            designator.SetState_xSizeySize();
        }

        public override string GetState_Text()
        {
            return designator.GetState_Text();
        }

        public override void SetState_Text(string value)
        {
            // Null is stored as an empty string.
            designator.SetState_Text(value ?? string.Empty);
        }

        /// <summary>
        /// Finds which way the bundle leaves the point and adds an insulator shape in that
        /// direction. Single-vertex bundles are skipped.
        /// </summary>
        private void CalculateInsulatorEndPoint(int vertexIndex, int vertexCount, ISchHarnessBundle schHarnessBundle, TLocation location, ref TCoordRect insulationBb)
        {
            if (vertexCount < 2)
            {
                return;
            }
            TLocation nextVertex;
            var i = vertexIndex;
            // From the first vertex the walk goes forward into the bundle; from any other vertex
            // it goes backward.
            var dIncrement = vertexIndex == 1 ? 1 : -1;
            do
            {
                i += dIncrement;
                // Vertices sitting on the point are skipped until one differs or the walk reaches
                // either end of the bundle.
                nextVertex = schHarnessBundle.GetState_Vertex(i);
            }
            while (nextVertex.X == location.X && nextVertex.Y == location.Y && i > 1 && i < vertexCount);

            float dX = nextVertex.X - location.X;
            float dY = nextVertex.Y - location.Y;
            // If both dX and dY are zeros - ignore - vertices are duplicated here.
            if (dX == 0 && dY == 0)
            {
                return;
            }

            // Normalises to a unit vector. Example: point (0,0) and next vertex (300000,400000)
            // give length 500000 and direction (0.6, 0.8).
            var length = (float)Math.Sqrt(dX * dX + dY * dY);
            dX /= length;
            dY /= length;
            InsulatorEndPointBB(location, dX, dY, schHarnessBundle.GetState_LineWidth(), ref insulationBb);
        }

        /// <summary>
        /// Builds a rectangle along the unit direction: it starts 200000 behind the point and ends
        /// 1100000 past that start, so 900000 beyond the point. Its width is the bundle's symbol
        /// line width plus 300000. The box is widened to include all four corners.
        /// </summary>
        private void InsulatorEndPointBB(TLocation location, float directionX, float directionY, TSize lineWidth, ref TCoordRect insulationBb)
        {
            location.X += (int) (-200000 * directionX);
            location.Y += (int) (-200000 * directionY);
            var nextLocation = new TLocation {X = (int) (location.X + 1100000 * directionX), Y = (int) (location.Y + 1100000 * directionY)};
            float lineParam = Rt_Schematic.Consts.cSymbolLineWidthArray[lineWidth] + 300000;
            // (dx, dy) is the direction turned a quarter turn, (-dirY, dirX), scaled to half the
            // width. Example: direction (1,0) and line width w span x from -200000 to 900000 and y
            // to ±(w+300000)/2.
            var dx = 0.5f * lineParam * -directionY;
            var dy = 0.5f * lineParam * directionX;

            var points = new List<TLocation>(4)
            {
                new TLocation { X = (int) (location.X + dx), Y = (int) (location.Y + dy) },
                new TLocation { X = (int) (nextLocation.X + dx), Y = (int) (nextLocation.Y + dy) },
                new TLocation { X = (int) (nextLocation.X - dx), Y = (int) (nextLocation.Y - dy) },
                new TLocation { X = (int) (location.X - dx), Y = (int) (location.Y - dy) },
            };
            // Top takes the maximum Y and Bottom the minimum, so Y grows upward in these
            // rectangles.
            foreach (var p in points)
            {
                insulationBb.Left = Math.Min(insulationBb.Left, p.X);
                insulationBb.Right = Math.Max(insulationBb.Right, p.X);
                insulationBb.Top = Math.Max(insulationBb.Top, p.Y);
                insulationBb.Bottom = Math.Min(insulationBb.Bottom, p.Y);
            }
        }

        /// <summary>
        /// The designator is appended after the base class's field objects.
        /// </summary>
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            base.GetFieldObjects(list);
            list.Add(designator);
        }

        /// <summary>
        /// Replaces the connected bundle id list with the shared empty list before the base class
        /// clears its own changes.
        /// </summary>
        public override void ClearScrapCompileChanges()
        {
            DataObject.ConnectedBundlesUniqueIds = ListUtils.EmptyStringList;
            base.ClearScrapCompileChanges();
        }

        /// <summary>
        /// Acts only when importing eBinary86 data into a harness layout drawing older than 10. The
        /// text and show-name flag are copied onto the designator, with a hidden name hiding it.
        /// Rotated 90 degrees, the designator is autopositioned. Other orientations turn
        /// autoposition off and place the designator beside the point.
        /// </summary>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            if (schDataEvent.GetVersion() != TFileFormatVersion.eBinary86 || !GetDocument().IsHarnessLayoutDrawingOlderThan(10))
            {
                return;
            }
            SetOwnerContainerForFieldObjects();
            designator.SetState_Text(DataObject.GetText());
            designator.SetState_IsHidden(!DataObject.ShowName);
            
            if (GetState_Orientation() == TRotationBy90.eRotate90)
            {
                // This moves the designator only if it is already autopositioned, since
                // ResetDesignatorPosition returns early otherwise.
                ResetDesignatorPosition();
                return;
            }

            designator.SetState_Autoposition(false);
            var location = GetState_Location();
            var x = location.X;
            var y = location.Y;
            // Example: location (0,0), designator 400000 by 200000, rotated 180 degrees, gives
            // (-1100000, -100000). A rotation of 0 degrees gives (700000, -100000). Orientations
            // outside the three cases leave the designator at the point itself.
            switch (GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    x += 700000;
                    y -= designator.GetState_YSize() / 2;
                    break;
                case TRotationBy90.eRotate180:
                    x -= designator.GetState_XSize() + 700000;
                    y -= designator.GetState_YSize() / 2;
                    break;
                case TRotationBy90.eRotate270:
                    x -= designator.GetState_XSize() / 2;
                    y -= 700000 + designator.GetState_YSize();
                    break;
            }
            designator.MoveToXY(x, y);
            // After placement the designator is always drawn unrotated, whatever the point's
            // orientation.
            designator.SetState_Orientation(TRotationBy90.eRotate0);
            designator.UpDateFontFromOrientation();
        }
        #endregion

        #region Compatibility methods for AD16, AD17

        /// <summary>
        /// Compatibility aliases that forward to the bundle unique id accessors.
        /// </summary>
        public string GetState_ConnectedUniqueId(int index)
        {
            return GetState_ConnectedBundleUniqueId(index);
        }

        public int GetState_ConnectedUniqueIdsCount()
        {
            return GetState_ConnectedBundlesUniqueIdsCount();
        }
        #endregion

        #region ISchPhysicalModelsOwner members

        /// <summary>
        /// The base class creates the parameter, and the helper receives it before it is returned.
        /// </summary>
        protected override ISchParameter DoAddParameter()
        {
            return parametrizedImplementation.DoAddParameter(base.DoAddParameter());
        }

        public bool Import_FromUser_Parameters()
        {
            return parametrizedImplementation.Import_FromUser_Parameters();
        }

        public void ResetAllSchParametersPosition()
        {
            parametrizedImplementation.ResetAllSchParametersPosition();
        }

        public bool Add_Parameter(string name, string value, out ISch_Parameter parameter)
        {
            return parametrizedImplementation.Add_Parameter(name, value, out parameter);
        }

        public bool Remove_Parameter(ISch_Parameter parameter)
        {
            return parametrizedImplementation.Remove_Parameter(parameter);
        }

        public void RemoveAllParameters()
        {
            parametrizedImplementation.RemoveAllParameters();
        }

        public void GetState_AllParameters(ISafeInterfaceList list)
        {
            parametrizedImplementation.GetState_AllParameters(list);
        }

        public void OffsetParameters_Default()
        {
            parametrizedImplementation.OffsetParameters_Default();
        }

        public bool AddImageParameter(string name, string value, out ISch_Parameter parameter)
        {
            return parametrizedImplementation.AddImageParameter(name, value, out parameter);
        }

        public ISch_ImageParameter GetMainPhysicalModel()
        {
            // Yields null when there is no main model or its owner is not an ISch_ImageParameter.
            return ((ISchDataObject)DataObject.GetMainPhysicalModel())?.GetOwner() as ISch_ImageParameter;
        }

        public ISch_ImageParameter UpdatePhysicalModel(ISch_ImageParameter parameter)
        {
            // Highlighting defaults to on.
            return UpdatePhysicalModel(parameter, true);
        }

        public ISch_ImageParameter UpdatePhysicalModel(ISch_ImageParameter parameter, bool highlight)
        {
            // The cached main model is cleared before the helper updates the models;
            // RemovePhysicalModel does the same before a removal.
            ResetMainPhysicalModelCache();
            return physicalModelsOwnerImplementation.UpdatePhysicalModel(parameter, highlight);
        }

        public bool RemovePhysicalModel(ISch_ImageParameter parameter)
        {
            ResetMainPhysicalModelCache();
            return physicalModelsOwnerImplementation.RemovePhysicalModel(parameter);
        }

        public void ResetMainPhysicalModelCache()
        {
            DataObject.ResetMainPhysicalModelCache();
        }
        #endregion

        #region IDesignatorOwner members
        public IDesignator GetState_Designator()
        {
            return designator;
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.DesignatorLocked;
        }

        public ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        /// <summary>
        /// This object has no comment parameter, so null is always returned.
        /// </summary>
        public ISch_Parameter GetState_SchComment()
        {
            return null;
        }

        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.DesignatorLocked = value;
        }

        public void ResetDesignator()
        {
            // Hands the designator field to the shared designator reset logic.
            designatorOwnerImplementation.ResetDesignator(designator);
        }
        #endregion
    }
}
