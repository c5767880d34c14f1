/*
 * Represents a schematic wire and adds wire-specific state on top of the basic polyline. That
 * state covers per-segment compilation masks, a cross-over array, auto-wire and end-point-editing
 * flags, interface strings stored on the data object, and at most one virtual parameter. Instances
 * come from Create, which constructs the wire and then runs Init. The busiest path is vertex
 * cleanup. ClearRedundantVertices removes duplicate and collinear vertices through
 * RemoveRedundantVertex and RemoveRedundantSegment. After each removal, cross-overs are recomputed
 * or reset depending on the display-cross-overs preference, and the array is reordered at the end.
 * Compilation masks are keyed by 1-based segment index and are cleared by SetState_Default and
 * ClearScrapCompileChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.VirtualParameters;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences;
using SCHInterfaces;
using rt_basic;
using Rt_Schematic;
using RT_SchDataModel;
using Basic;
using Melnotro.Sch.DataModel.ObjectDragger;
using System.Reflection;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// A schematic wire.
    /// </summary>
    /// <remarks>
    /// The wire is not actually a polyline,
    /// but an open polygon made up of horizontally or vertically
    /// aligned segments only.
    /// A wire can be part of (or conceptually linked to) a net.
    /// </remarks>
    public class SchWire : SchBasicPolyline, ISch_Wire, IWire, ISchVirtualParametersContainer
    {
        private bool autoWire;

        private bool editingEndPoint;

        /// <summary>
        /// Maps a 1-based segment index to its masked flag. A missing key reads as false, and a key
        /// is added only when a segment is first set to true, so the map never gains entries from
        /// false writes.
        /// </summary>
        private readonly Dictionary<int, bool> compilationMaskedSegment = new Dictionary<int, bool>();
        /// <summary>
        /// Cross-over data for this wire. It is compared in ObjectAttributesSame and recomputed or
        /// emptied by the redundant-vertex removals; CopyFieldsTo does not copy it.
        /// </summary>
        private readonly CrossOversArray crossOversArray = new CrossOversArray();

        /// <summary>
        /// Holds at most one virtual parameter for this wire. It is created lazily as a
        /// SchWireVirtualParameter by the first AddOrModifyVirtualParameter call.
        /// </summary>
        private readonly SchVirtualParameterContainerImplementation<SchWireVirtualParameter> virtualParameterImplementation = new SchVirtualParameterContainerImplementation<SchWireVirtualParameter>();

        private SchDataWire DataObject
        {
            get;
        }

        /// <summary>
        /// Init is virtual, so it runs here after construction has completed rather than from the
        /// constructor. Any path that needs an initialized wire, including CreateInstance, goes
        /// through this factory.
        /// </summary>
        public static SchWire Create(SchDataWire dataObject)
        {
            SchWire schWire = new SchWire(dataObject);
            schWire.Init();
            return schWire;
        }

        /// <summary>
        /// Creates a new instance of SchWire.
        /// </summary>
        protected SchWire(SchDataWire dataObject) : base(dataObject)
        {
            // When null is passed, the constructor falls back to the data object held by the base
            // container, cast to SchDataWire; that cast gives null if the base object is another
            // type.
            DataObject = dataObject ?? (((SchContainer)this).DataObject as SchDataWire);
        }

        /// <summary>
        /// Creates a new instance of class SchWire or a derived type.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // Copies are built through Create so they are initialized too. A data object that is
            // not a SchDataWire arrives as null and takes the constructor fallback.
            return Create(dataObject as SchDataWire);
        }

        /// <summary>
        /// Initializes the SchWire instance.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // These defaults apply only to wires made from scratch. A wire built from an existing
            // data object keeps that object's line width and underline color.
            if (!CreatedByDataObject)
            {
                SetState_LineWidth(TSize.eSmall);
                // Clear the underline color to avoid using the wire color.
                DataObject.SetUnderlineColor(0);
            }
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | ensures "Repeat" is processed even when the base already
            // reported a change. The result is true if either step reported one.
            return base.SetFromParameters(parameters) | ParameterUtils.Process(parameters, "Repeat");
        }

        /// <summary>
        /// Sets state whether object is compiled.
        /// </summary>
        public void SetState_CompilationMaskedSegment(int index, bool value)
        {
            // Segments are numbered from 1, so zero and negative indices are ignored with no
            // change and no redraw.
            if (index < 1)
            {
                return;
            }

            // For an existing entry, the map is updated and the view invalidated only when the
            // value differs; writing the same value does nothing.
            if (compilationMaskedSegment.TryGetValue(index, out bool result))
            {
                if (result != value)
                {
                    compilationMaskedSegment[index] = value;
                    ISchDocument ownerDocumentExt = GetOwnerDocumentExt();
                    if (ownerDocumentExt != null)
                    {
                        TLocation state_Vertex = GetState_Vertex(index);
                        TLocation state_Vertex2 = GetState_Vertex(index + 1);
                        // The invalidated rectangle encloses the segment's second vertex plus a
                        // square reaching 1000000 units each way from the first vertex. Example:
                        // vertices (0,0) and (5000,0) give Left -1000000, Bottom -1000000, Right
                        // 1000000, Top 1000000.
                        const int rectSize = 1000000;
                        TCoordRect rect = new TCoordRect
                        {
                            Left = Math.Min(state_Vertex2.X, state_Vertex.X - rectSize),
                            Bottom = Math.Min(state_Vertex2.Y, state_Vertex.Y - rectSize),
                            Right = Math.Max(state_Vertex2.X, state_Vertex.X + rectSize),
                            Top = Math.Max(state_Vertex2.Y, state_Vertex.Y + rectSize)
                        };
                        // A repaint is requested only when the wire belongs to a document; a
                        // detached wire just updates the map.
                        ownerDocumentExt.GetState_ViewNotifier().Notify_InvalidateRectangle(rect);
                    }

                    return;
                }

                return;
            }

            // With no entry, only true is stored and redrawn, because a missing key already reads
            // as false.
            if (value)
            {
                compilationMaskedSegment[index] = value;
                ISchDocument ownerDocumentExt2 = GetOwnerDocumentExt();
                if (ownerDocumentExt2 != null)
                {
                    TLocation state_Vertex3 = GetState_Vertex(index);
                    TLocation state_Vertex4 = GetState_Vertex(index + 1);
                    const int rectSize = 1000000;
                    TCoordRect rect = new TCoordRect
                    {
                        Left = Math.Min(state_Vertex4.X, state_Vertex3.X - rectSize),
                        Bottom = Math.Min(state_Vertex4.Y, state_Vertex3.Y - rectSize),
                        Right = Math.Max(state_Vertex4.X, state_Vertex3.X + rectSize),
                        Top = Math.Max(state_Vertex4.Y, state_Vertex3.Y + rectSize)
                    };
                    ownerDocumentExt2.GetState_ViewNotifier().Notify_InvalidateRectangle(rect);
                }
            }
        }

        public void SetState_AssignedInterface(string value)
        {
            DataObject.AssignedInterface = value;
        }

        public void SetState_AssignedInterfaceSignal(string value)
        {
            DataObject.AssignedInterfaceSignal = value;
        }

        public bool GetState_CompilationMaskedSegment(int index)
        {
            // Indices never set, including zero and negatives, return false.
            return compilationMaskedSegment.TryGetValue(index, out bool result) && result;
        }

        public string GetState_AssignedInterface()
        {
            return DataObject.AssignedInterface;
        }

        public string GetState_AssignedInterfaceSignal()
        {
            return DataObject.AssignedInterfaceSignal;
        }

        public void SetState_AutoWire(bool value)
        {
            autoWire = value;
        }

        public void SetState_EditingEndPoint(bool value)
        {
            editingEndPoint = value;
        }

        public void SetState_UnderlineColor(uint value)
        {
            DataObject.SetUnderlineColor(value);
        }

        public bool GetState_AutoWire()
        {
            return autoWire;
        }

        public bool GetState_EditingEndPoint()
        {
            return editingEndPoint;
        }

        public virtual ICrossOversArray GetState_CrossOversArray()
        {
            return crossOversArray;
        }

        public uint GetState_UnderlineColor()
        {
            return DataObject.GetUnderlineColor();
        }

        /// <summary>
        /// Orders regions in the cross over array according to the wires vertices.
        /// </summary>
        public void OrderCrossOverArray()
        {
            WireUtils.OrderCrossOverArray(this);
        }

        /// <summary>
        /// Clears all compilation masked segments.
        /// </summary>
        public void ResetCompilationMaskedSegments()
        {
            compilationMaskedSegment.Clear();
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            // Base fields are copied first, then only the two flags. Compilation masks,
            // cross-overs and the virtual parameter are not copied by this method.
            base.CopyFieldsTo(container);
            if (container is SchWire schWire)
            {
                schWire.autoWire = autoWire;
                schWire.editingEndPoint = editingEndPoint;
            }
        }

        /// <summary>
        /// Determines whether this instance can drag the wires.
        /// </summary>
        public override bool CanDragWires()
        {
            return true;
        }

        /// <summary>
        /// Checks that the specified container has the same object attributes as 'this'.
        /// </summary>
        public override bool ObjectAttributesSame(IBasicContainer container, bool skipServerParameters, bool ignoreUndoRedoAttributes = false)
        {
            if (!base.ObjectAttributesSame(container, skipServerParameters, ignoreUndoRedoAttributes))
            {
                return false;
            }

            // A container that is not an IWire never matches, even when the base attributes agree.
            if (!(container is IWire wire))
            {
                return false;
            }

            ICrossOversArray state_CrossOversArray = GetState_CrossOversArray();
            ICrossOversArray state_CrossOversArray2 = wire.GetState_CrossOversArray();
            int state_VerticesCount = GetState_VerticesCount();
            // Cross-overs are compared per 1-based segment: counts first, then each location in
            // order. The same points in a different order therefore compare as different.
            for (int i = 1; i <= state_VerticesCount; i++)
            {
                int state_SegmentCrossOverCount = state_CrossOversArray.GetState_SegmentCrossOverCount(i);
                if (state_SegmentCrossOverCount != state_CrossOversArray2.GetState_SegmentCrossOverCount(i))
                {
                    return false;
                }

                for (int i2 = 1; i2 <= state_SegmentCrossOverCount; i2++)
                {
                    TLocation state_SegmentCrossOverAt = state_CrossOversArray.GetState_SegmentCrossOverAt(i, i2);
                    TLocation state_SegmentCrossOverAt2 = state_CrossOversArray2.GetState_SegmentCrossOverAt(i, i2);
                    if (!GeometryUtils.LocationsEqual(state_SegmentCrossOverAt, state_SegmentCrossOverAt2))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        public override string GetState_IdentifierString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Sets a default value for the unit system.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // Masks are cleared after the base defaults so a re-defaulted wire keeps no segment
            // masking from before.
            ResetCompilationMaskedSegments();
        }

        /// <summary>
        /// Remove Redundant Vertex(s).
        /// </summary>
        protected override void RemoveRedundantVertex(int index)
        {
            base.RemoveRedundantVertex(index);
            // With cross-overs displayed, they are recomputed for the new geometry; otherwise the
            // array is emptied so no entries remain tied to the old segment indices.
            if (Preferences.Preferences.Instance.Get_DisplayCrossOvers())
            {
                CrossOverCalculator.CalculateWireCrossOvers(this);
                return;
            }
            GetState_CrossOversArray().ResetAll();
        }
        protected virtual bool ShouldRemoveRedundantSegment(int index)
        {
            // The vertex is kept when the document line list finds any polyline other than this
            // wire at that location. A point shared with another line therefore stays a vertex;
            // the method returns true only when no other line is found there.
            HashSet<IBasicPolyline> lines = new HashSet<IBasicPolyline>();
            if (OptimizePolyline.DocumentLineList_GetLinesByLocation(GetState_Vertex(index), lines, true) && lines.Any(delegate (IBasicPolyline line)
            {
                return !ReferenceEquals(this, line);
            }))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Remove Redundant segment(s).
        /// </summary>
        protected override void RemoveRedundantSegment(int index)
        {
            // The connectivity check runs before any change, so a kept vertex also leaves the
            // cross-overs untouched.
            if (!ShouldRemoveRedundantSegment(index))
            {
                return;
            }
            base.RemoveRedundantSegment(index);
            if (Preferences.Preferences.Instance.Get_DisplayCrossOvers())
            {
                CrossOverCalculator.CalculateWireCrossOvers(this);
                return;
            }
            GetState_CrossOversArray().ResetAll();
        }

        /// <summary>
        /// Remove Redundant Vertices.
        /// </summary>
        public bool ClearRedundantVertices(HashSet<TLocation> restrictedLocations)
        {
            // By default every location may be removed. A non-null restrictedLocations set blocks
            // its locations in the collinear pass only, not in the duplicate pass.
            Func<TLocation, bool> func = delegate (TLocation loc)
            {
                return true;
            };
            if (restrictedLocations != null)
            {
                func = (TLocation loc) => !restrictedLocations.Contains(loc);
            }
            // First pass, 1-based. When vertex i equals vertex i+1, RemoveRedundantVertex is
            // called and i is not advanced, so the next comparison uses the same position against
            // its new neighbour.
            int i = 1;
            bool removed = false;
            while (i < VertexArray.GetLocationCount())
            {
                if (GeometryUtils.LocationsEqual(VertexArray.GetLocation(i), VertexArray.GetLocation(i + 1)))
                {
                    RemoveRedundantVertex(i);
                    removed = true;
                }
                else
                {
                    i++;
                }
            }
            // Second pass runs backwards over interior vertices, from count-1 down to 2. Removing
            // vertex i therefore never shifts the lower indices still to be visited.
            for (i = VertexArray.GetLocationCount() - 1; i > 1; i--)
            {
                int x = VertexArray.GetLocation(i - 1).X;
                int y = VertexArray.GetLocation(i - 1).Y;
                TLocation state_Vertex = VertexArray.GetLocation(i);
                int x2 = state_Vertex.X;
                int y2 = state_Vertex.Y;
                int x3 = VertexArray.GetLocation(i + 1).X;
                int y3 = VertexArray.GetLocation(i + 1).Y;
                // The middle vertex is a candidate when all three share X (or Y), it lies between
                // its neighbours, and the predicate allows its location. Lying between means the
                // end-to-end distance equals the sum of the two legs. Example: Y values 0,10,20
                // give 20 = 10+10, so it is a candidate; 0,20,10 doubles back, 10 ≠ 20+10, and it
                // is kept.
                if (((x == x2 && x2 == x3 && Math.Abs(y - y3) == Math.Abs(y - y2) + Math.Abs(y2 - y3)) || (y == y2 && y2 == y3 && Math.Abs(x - x3) == Math.Abs(x - x2) + Math.Abs(x2 - x3))) && func(state_Vertex))
                {
                    RemoveRedundantSegment(i);
                    removed = true;
                }
            }
            // Cross-over regions are reordered once, against the final vertex list.
            OrderCrossOverArray();
            return removed;
        }
        public override bool ClearRedundantVertices()
        {
            // The base result is ignored; this overload always returns true.
            base.ClearRedundantVertices();
            OrderCrossOverArray();
            return true;
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eWire;
        }

        #region Import

        public override bool Import_FromUser()
        {
            throw new NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public override bool Import_FromUser_Vertex(int vertexIndex)
        {
            throw new NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }

        public override bool Import_FromUser_VertexReadOnly()
        {
            throw new NotImplementedException(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
        }
        #endregion
        #region    Virtual Parameter Methods
        /// <summary>
        /// Forwards to the shared implementation. The first call creates and positions the
        /// parameter; later calls update its text, color and hidden flag and refresh only the snap
        /// line.
        /// </summary>
        public void AddOrModifyVirtualParameter(ISch_BasicContainer container, string text, uint color, bool isHidden)
        {
            virtualParameterImplementation.AddOrModifyVirtualParameter(container, text, color, isHidden);
        }

        public void ClearVirtualParameter()
        {
            virtualParameterImplementation.ClearVirtualParameter();
        }

        public ISchVirtualParameter GetVirtualParameter()
        {
            return virtualParameterImplementation.GetVirtualParameter();
        }

        #endregion
        /// <summary>
        /// Clear last scrap compile change
        /// </summary>
        public override void ClearScrapCompileChanges()
        {
            // Masks are cleared before the base discards its own compile changes.
            ResetCompilationMaskedSegments();
            base.ClearScrapCompileChanges();
        }
    }
}
