/*
 * Wraps a graphical data object with the editor-side state of one schematic object: selection,
 * disabled, dimmed, compilation-mask and error flags, cached bounding rectangles and placement
 * ownership. Geometry, colour, lock, part and selection-memory values are read from and written to
 * the data object, while the transient flags live in fields of this class. Most state changes,
 * transforms and invalidations walk the object's spatial children through GetSpatialIterator, and
 * each child repeats the same walk for its own children, so one call reaches the whole subtree.
 * Error setters and the compilation mask trigger GraphicallyInvalidate only when a value actually
 * changes. During placement, InitiatePlacementProcess and FinalizePlacementProcess must be paired,
 * because they push and pop the placed object's previous owner on its ownerStack.
 */
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.DataObjectContracts;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Params.Default;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Locator.SchLocator;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Objects;
using Basic;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public abstract class SchGraphicalObject : SchBasicContainer, IGraphicalObjectEx
    {
        /// <summary>
        /// Typed view of the same data object the base class holds; it is kept in step with the
        /// base by the constructor and SetDataObject.
        /// </summary>
        private SchDataGraphicalObject DataObject { get; set; }

        #region fields

        /// <summary>
        /// Lazily computed cache, rebuilt by BoundingRectangle whenever IsCoordRectEmpty reports it
        /// empty; InvalidateBoundsRect resets it to a default TCoordRect for that purpose.
        /// </summary>
        private TCoordRect boundsRect;
        /// <summary>
        /// Separate lazy cache for BoundingRectangle_Full, built by a different calculator and
        /// cleared together with boundsRect.
        /// </summary>
        private TCoordRect boundsRectFull;
        private bool selectionFlag;
        private bool thickened;
        private bool disabled;
        private bool dimmed;
        private bool compilationMask;
        private bool displayError;
        private bool enableDraw = true;
        private bool enableAddToHotSpots = true;
        private string liveHighlightValue = string.Empty;
        private double placementStartTime;

        /// <summary>
        /// Previous owner containers saved by PushOwnerContainer during placement;
        /// PopOwnerContainer restores them in reverse order, and a null entry means the object had
        /// no container.
        /// </summary>
        private readonly Stack<SchContainer> ownerStack = new Stack<SchContainer>();
        #endregion

        protected SchGraphicalObject(SchDataGraphicalObject dataObject)
            : base(dataObject)
        {
            // When no data object is passed, the one the base constructor ended up with is reused,
            // so DataObject matches base.DataObject whenever that object is a
            // SchDataGraphicalObject.
            DataObject = dataObject ?? (base.DataObject as SchDataGraphicalObject);
        }

        protected void SetDataObject(SchDataGraphicalObject dataObject)
        {
            base.SetDataObject(dataObject);
            // Both references must be updated together, otherwise the base class and this class
            // would operate on different data objects.
            DataObject = dataObject;
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);

            // Only the draw, hot-spot and placement-time fields are copied; selection, error,
            // dimmed and mask flags start at their defaults on the copy, and a target that is not
            // a SchGraphicalObject receives only the base fields.
            var target = container as SchGraphicalObject;
            if (target != null)
            {
                target.enableDraw = enableDraw;
                target.enableAddToHotSpots = enableAddToHotSpots;
                target.placementStartTime = placementStartTime;
            }
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // A brand-new object is left alone here, whereas an existing one is deselected through
            // the full selection protocol, so it is also removed from the document's selection
            // list.
            if (!isNewObject) SetState_Selection(false);
            SetState_LongGeneralField(0);
            SetState_GraphicalObjectField(null);
            // The field is cleared directly, so unlike SetState_CompilationMasked this neither
            // propagates to children nor redraws.
            compilationMask = false;
        }

        #region state protocol settings

        //needed for import
        protected virtual bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The flags are combined with |= rather than ||, so every key is processed even after
            // an earlier one has matched; the result is true when any key was applied.
            bool set = false;

            // Each coordinate is applied on its own and keeps the other coordinate's current
            // value; with Location.X=100 and Location.Y=50, the location is first set to (100,
            // oldY) and then to (100, 50).
            set |= parameters.Process("Location.X", (int v) => SetState_Location(new TLocation { X = v, Y = GetState_Location().Y }));
            set |= parameters.Process("Location.Y", (int v) => SetState_Location(new TLocation { X = GetState_Location().X, Y = v }));
            set |= parameters.Process("Color", SetState_Color);
            set |= parameters.Process("Selection", SetState_Selection, GetState_Selection);

            return set;
        }

        //needed for import
        public virtual bool SetState_FromParameters(string parameters)
        {
            // A null string is handled as an empty parameter string, so nothing is applied and the
            // method returns whatever SetFromParameters yields for an empty set.
            var parsedParameters = (parameters ?? string.Empty).ParseParametersStateString();
            return SetFromParameters(parsedParameters);
        }

        #region get

        public uint GetState_Color()
        {
            return DataObject.GetColor();
        }

        public uint GetState_AreaColor()
        {
            return DataObject.GetAreaColor();
        }

        public bool GetState_Selection()
        {
            return selectionFlag;
        }

        public bool GetState_EnableDraw()
        {
            return enableDraw;
        }

        public bool GetState_Disabled()
        {
            // The object's own flag decides first: a cleared flag returns false without consulting
            // the owner.
            var retVal = disabled;
            if (retVal)
            {
                // check if object is owned by object, which can be disabled through defined protocol
                // - e.g. a pin is owned by symbol and we need to check if symbol is disabled
                var ownerObject = this.GetState_GraphicalContainer();
                // A graphical owner that is not a document or library, such as a symbol owning a
                // pin, overrides the flag; a disabled pin under an enabled symbol therefore
                // reports false, and because the owner's getter recurses, the whole chain up to
                // the document must be disabled.
                if (ownerObject != null && !DocumentUtils.IsDocumentOrLibraryObjectId(ownerObject.GetState_ObjectId()))
                {
                    retVal = ownerObject.GetState_Disabled();
                }
            }
            return retVal;
        }

        public bool GetState_Dimmed()
        {
            return dimmed;
        }

        public bool GetState_Thickened()
        {
            return thickened;
        }

        public int GetState_OwnerPartId()
        {
            return DataObject.GetOwnerPartId();
        }

        public byte GetState_OwnerPartDisplayMode()
        {
            return DataObject.GetOwnerPartDisplayMode();
        }

        public string GetState_LiveHighlightValue()
        {
            return liveHighlightValue;
        }

        #endregion

        #region Error objects related

        /// <summary>
        /// Error state set by external checks; the kind, colour and display flag force a redraw
        /// when they change, while the text is only shown in the popup.
        /// </summary>
        private TErrorKind errorKind = TErrorKind.eError_NoError;
        private string errorString = string.Empty;
        private uint errorColor = 255;

        public TErrorKind GetState_ErrorKind()
        {
            return errorKind;
        }

        public uint GetState_ErrorColor()
        {
            return errorColor;
        }

        public bool GetState_DisplayError()
        {
            return displayError;
        }

        public string GetState_ErrorString()
        {
            return errorString;
        }

        #endregion

        public bool GetState_CompilationMasked()
        {
            return compilationMask;
        }  
        
        public virtual bool GetState_GraphicallyLocked()
        {
            return DataObject.GetGraphicallyLocked();
        }

        private bool inPlacementMode;
        public bool GetState_InPlacementMode()
        {
            return inPlacementMode;
        }

        #region set

        public virtual void SetState_Location(TLocation location)
        {
            DataObject.SetLocation(location);
        }

        public virtual void SetState_Color(uint color)
        {
            DataObject.SetColor(color);
        }

        public void SetState_AreaColor(uint color)
        {
            DataObject.SetAreaColor(color);
        }

        public virtual void SetState_Selection(bool b)
        {
            // Disabled objects and object ids in the non-selectable set ignore the request
            // entirely and keep their current flag.
            if (!GetState_Disabled() && !GetState_ObjectId().OneOf(Rt_Schematic.Consts.cNonSelectableObjects))
            {
                var doc = GetOwnerDocumentExt();
                if (doc == null)
                {
                    // Without an owning document there is no selection list to keep consistent, so
                    // only the local flag changes.
                    selectionFlag = b;
                }
                else
                {
                    if (!doc.IsEditableInCurrentView(this))
                        return;

                    var selectedObjects = doc.GetState_SelectedObjects();
                    // When the document refuses selection for this object, the object is removed
                    // from the list and deselected even if the caller asked to select it.
                    if (!selectedObjects.IsSelectionAllowed(this))
                    {
                        selectedObjects.Delete(this);
                        selectionFlag = false;
                    }
                    else
                    {
                        // A request to select is skipped when the object or its owner group is
                        // already in the selection, and an unchanged flag does nothing, so the
                        // list receives no duplicate entries.
                        if (selectionFlag != b && (!b || !selectedObjects.IncludesObjOrOwnerGroup(this)))
                        {
                            //Because of some internal functions of ISelectedObjects, setting 'selectionFlag' to 'true'
                            //can cause the addition of the object to the selection.
                            //We must change 'selectionFlag' before calling any new methods of ISelectedObjects.
                            selectionFlag = b;

                            // An object that is not inside a container is still flagged as
                            // selected but is removed from the list instead of being added.
                            if (selectionFlag && this.IsInContainer())
                            {
                                selectedObjects.Add(this);
                            }
                            else
                            {
                                selectedObjects.Delete(this);
                            }
                        }
                    }
                }
            }
        }

        public void SetState_EnableDraw(bool b)
        {
            enableDraw = b;
        }

        public virtual void SetState_Disabled(bool b)
        {
            disabled = b;
            // Each first-level spatial child repeats this call for its own children, so the whole
            // spatial subtree receives the same disabled flag.
            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupFirstLevel))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.SetState_Disabled(b);
                }
            }
        }

        public virtual void SetState_Dimmed(bool b)
        {
            dimmed = b;

            // assign all children
            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupFirstLevel))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.SetState_Dimmed(b);
                }
            }
        }

        public void SetState_OwnerPartId(int value)
        {
            DataObject.SetOwnerPartId(value);
        }

        public void SetState_OwnerPartDisplayMode(byte value)
        {
            DataObject.SetOwnerPartDisplayMode(value);
        }

        public void SetState_LiveHighlightValue(string value)
        {
            liveHighlightValue = value ?? string.Empty;
        }

        #region Set Error Fields

        public void SetState_ErrorKind(TErrorKind value)
        {
            if (errorKind != value)
            {
                errorKind = value;
                GraphicallyInvalidate();
            }
        }

        public void SetState_ErrorColor(uint value)
        {
            if (errorColor != value)
            {
                errorColor = value;
                GraphicallyInvalidate();
            }
        }

        public void SetState_DisplayError(bool value)
        {
            if (displayError != value)
            {
                displayError = value;
                GraphicallyInvalidate();
            }
        }

        public void SetState_ErrorString(string value)
        {
            errorString = value ?? string.Empty;
        }

        #endregion
        public void SetState_CompilationMasked(bool value)
        {
            // Only this object's own change decides its redraw; each child decides its redraw in
            // its own recursive call.
            var redrawGraphically = !(compilationMask == value);

            compilationMask = value;
            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupFirstLevel))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.SetState_CompilationMasked(value);
                }
            }

            if (redrawGraphically)
            {
                GraphicallyInvalidate();
            }
        }

        public void SetState_GraphicallyLocked(bool value)
        {
            DataObject.SetGraphicallyLocked(value);
        }

        public void SetState_InPlacementMode(bool value)
        {
            inPlacementMode = value;
        }
        #endregion

        #endregion

        #region methods
        public virtual void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            // The location is rotated about the shared centre, and children are rotated about that
            // same centre rather than about their own positions, so the group turns as a rigid
            // whole.
            var oldLocation = this.DataObject.GetLocation();
            var newLocation = GeometryUtils.RotateLocation(centerLocation, rotateBy, oldLocation);
            this.DataObject.SetLocation(newLocation);

            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupFirstLevel))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.RotateBy90(centerLocation, rotateBy);
                }
            }
        }

        public virtual void MoveByXY(int x, int y)
        {
            this.DataObject.MoveByXY(x, y);
            // A zero offset leaves text rectangles untouched, while MoveToXY always invalidates
            // them because the target may differ from the current position.
            if (x != 0 || y != 0)
                InvalidateTextRect();
        }

        public virtual void MoveToXY(int x, int y)
        {
            this.DataObject.MoveToXY(x, y);
            InvalidateTextRect();
        }

        public virtual void Mirror(TLocation axisLocation)
        {
            var oldLocation = this.DataObject.GetLocation();
            // Children are mirrored about the same axis after their owner, keeping their positions
            // relative to it consistent.
            var newLocation = GeometryUtils.MirrorCoords(axisLocation, oldLocation);
            this.DataObject.SetLocation(newLocation);

            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupFirstLevel))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.Mirror(axisLocation);
                }
            }

        }

        public virtual void SetState_xSizeySize()
        {
            // The template iterator also includes symbols, so symbol children are recursed into
            // here even though plain spatial walks skip them.
            var iterator = GetSpatialTemplateIterator();
            foreach (SchBasicContainer item in iterator)
            {
                var gObj = item as SchGraphicalObject;
                if (gObj != null) 
                    gObj.SetState_xSizeySize();
            }
        }

        #region boundary

        public virtual void GraphicallyInvalidate()
        {
            GraphicallyInvalidateCache.GraphicallyInvalidate(this);
        }

        public TCoordRect BoundingRectangle()
        {
            // The rectangle is recalculated only when the cache is empty; after
            // InvalidateBoundsRect the next call computes and stores it again.
            if (!BoundsRectIsValid())
                this.boundsRect = new Utils.BoundingRectangle.BrVisibleChildrenNoParameter(this).Calculate();
            return boundsRect;
        }

        public TCoordRect BoundingRectangle_Full()
        {
            if (!BoundsRectFullIsValid())
            {
                boundsRectFull = new Utils.BoundingRectangle.BrPainting(this).Calculate();
            }
            return boundsRectFull;
        }

        #endregion

        #region Error string
        public void AddErrorString(string newErrorString, bool attachAtEnd)
        {
            // A null message is stored as an empty string; an empty message is treated as already
            // contained, so it never adds a blank line to existing text.
            newErrorString = newErrorString ?? string.Empty;

            // reported bug: items can get multiple times added
            // solution: simple check if already in list
            if (string.IsNullOrEmpty(errorString))
            {
                errorString = newErrorString;
            }
            else if (!errorString.Contains(newErrorString, StringComparison.OrdinalIgnoreCase))
            {
                // Lines are joined with Environment.NewLine; with "A" stored and "B" added with
                // attachAtEnd false, the result is "B", newline, "A".
                errorString = attachAtEnd
                            ? errorString + Environment.NewLine + newErrorString
                            : newErrorString + Environment.NewLine + errorString;
            }
        }

        public void ResetErrorFields()
        {
            // Redraw is needed only if the kind or the display flag was set; clearing the text
            // alone does not change what is drawn.
            bool redraw = (errorKind != TErrorKind.eError_NoError) || (displayError == true);
            this.errorKind = TErrorKind.eError_NoError;
            this.displayError = false;
            this.errorString = string.Empty;

            // Children are reset only for the current part's primitives, and each child
            // recursively resets its own children before possibly redrawing itself.
            if (DataObject.Count() > 0)
            {
                var it = GetSpatialIterator(TLookupDepth.eLookupFirstLevel);
                it.AddFilter_CurrentPartPrimitives();
                foreach (SchBasicContainer item in it)
                {
                    var gObj = item as SchGraphicalObject;
                    if (gObj != null)
                    {
                        gObj.ResetErrorFields();
                    }
                }
            }

            if (redraw)
                GraphicallyInvalidate();
        }
        #endregion

        // hash calculation
        public virtual void AddFieldsToHash(IList<string> parameters)
        {
            // Overrides extend this list; the order of additions does not matter because GetHash
            // sorts the entries.
            AddFieldToHash(parameters, "Location.X", this.DataObject.GetLocation().X);
            AddFieldToHash(parameters, "Location.Y", this.DataObject.GetLocation().Y);
            AddFieldToHash(parameters, "Color", this.DataObject.GetColor());
            AddFieldToHash(parameters, "AreaColor", this.DataObject.GetAreaColor());
            AddFieldToHash(parameters, "Locked", this.DataObject.GetGraphicallyLocked());
        }
        public virtual void AddFieldToHash<T>(IList<string> parameters, string name, T value)
        {
            // An empty name is skipped, while the value is formatted with String.Format, so a null
            // value produces an entry such as "Color=".
            if (!String.IsNullOrEmpty(name))
            {
                parameters.Add(String.Format("{0}={1}", name, value));
            }
        }

        public string GetHash()
        {
            List<string> parameters = new List<string>();
            AddFieldsToHash(parameters);
            if (parameters.Count > 0)
            {
                // Sorting case-insensitively makes the digest independent of insertion order; the
                // base fields sort as AreaColor, Color, Location.X, Location.Y, Locked before
                // being joined with "|".
                parameters.Sort(StringComparer.OrdinalIgnoreCase);
                var joinedFields = string.Join("|", parameters);
                return joinedFields.FullStringMD5Digest();
            }
            // An object that contributes no fields hashes to an empty string rather than to the
            // digest of an empty input.
            return String.Empty;
        }

        public virtual TLocation GetState_Location()
        {
            return this.DataObject.GetLocation();
        }

        public virtual string GetState_PopupString()
        {
            return GetPopupStringInternal(GetState_IdentifierString());
        }

        protected string GetPopupStringInternal(string identifierString)
        {
            StringBuilder popupStr = new StringBuilder();

            // The popup text stays empty unless the object belongs to a document and its object id
            // is in the connective set; otherwise an empty string is returned.
            if (GetOwnerDocumentExt() != null)
            {
                var objectId = GetState_ObjectId();
                if (RtSchematicExt.ConnectiveObjectsSet.Contains(objectId))
                {
                    popupStr.Append(Rt_Schematic.Consts.cStringForObjectId[objectId]);
                    popupStr.Append(" ");
                    popupStr.Append(identifierString);

                    var popupStrForThisLine = DocumentUtils.GetNetTooltipText(this);
                    if (!string.IsNullOrEmpty(popupStrForThisLine))
                    {
                        // Each additional line is preceded by an explicit carriage return and line
                        // feed, regardless of Environment.NewLine.
                        popupStr.Append('\r');
                        popupStr.Append('\n');
                        popupStr.Append(popupStrForThisLine);
                    }

                    // Add another line if the graphical object is hidden by compilation mask
                    if (compilationMask)
                    {
                        popupStr.Append('\r');
                        popupStr.Append('\n');
                        popupStr.Append("Removed by Compilation Mask");
                    }

                    //Do not overwrite the above text for the netlabels
                    if ((errorKind != TErrorKind.eError_NoError) && displayError && !string.IsNullOrEmpty(errorString))
                    {
                        popupStr.Append('\r');
                        popupStr.Append('\n');
                        popupStr.Append(errorString);
                    }
                }
            }
            return popupStr.ToString();
        }

        public byte GetState_SelectionMemoryFlags()
        {
            return this.DataObject.GetSelectionMemoryFlags();
        }

        public bool GetState_InSelectionMemory(int memoryIndex)
        {
            // The index selects a bit mask from SelectionMemoryMask, and the object counts as
            // stored in that memory when any masked bit is set in its flags.
            return ((this.DataObject.GetSelectionMemoryFlags() & RtSchematicExt.SelectionMemoryMask[memoryIndex]) != 0);
        }

        public bool GetState_EnableAddToHotSpots()
        {
            return enableAddToHotSpots;
        }

        public virtual string GetState_ContextHelpTopicName()
        {
            return Rt_Schematic.Consts.cContextHelpStringsByObjectId[GetState_ObjectId()];
        }

        public int GetState_UnionIndex()
        {
            return DataObject.GetUnionIndex();
        }

        public void SetState_Thickened(bool b)
        {
            thickened = b;
        }

        public void SetState_SelectionMemoryFlags(byte value)
        {
            this.DataObject.SetSelectionMemoryFlags(value);
        }

        public void SetState_InSelectionMemory(int memoryIndex, bool value)
        {
            byte memoryFlags;
            if (value)
            {
                // Setting ORs the mask in and clearing ANDs its complement; with flags 0x05 and a
                // mask of 0x04, clearing gives 0x01 and setting leaves 0x05, while the other
                // memories' bits are preserved.
                memoryFlags = (byte)(this.DataObject.GetSelectionMemoryFlags() | RtSchematicExt.SelectionMemoryMask[memoryIndex]);
            }
            else
            {
                memoryFlags = (byte)(this.DataObject.GetSelectionMemoryFlags() & ~RtSchematicExt.SelectionMemoryMask[memoryIndex]);
            }
            this.DataObject.SetSelectionMemoryFlags(memoryFlags);
        }

        public void SetState_EnableAddToHotSpots(bool value)
        {
            enableAddToHotSpots = value;

            // assign all children
            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupSheet))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.SetState_EnableAddToHotSpots(value);
                }
            }
        }

        public void SetState_UnionIndex(int value)
        {
            DataObject.SetUnionIndex(value);
        }

        public virtual bool ChangesEffectOwnerContainer()
        {
            return false;
        }

        public bool GetState_OwnDisableStatus()
        {
            return disabled;
        }

        public virtual void SetEnableDraw(bool b)
        {
            enableDraw = b;

            // assign all children
            foreach (var obj in GetSpatialIterator(TLookupDepth.eLookupSheet))
            {
                var gObj = obj as SchGraphicalObject;
                if (gObj != null)
                {
                    // Children receive the plain setter, which does not recurse; this is
                    // sufficient because the iterator already runs at sheet depth.
                    gObj.SetState_EnableDraw(b);
                }
            }

            // Harness area objects also need the document's harness highlighting refreshed after
            // their visibility changes.
            if (this is IHarnessAreaObject)
            {
                Utils.HarnessHighlighter.HarnessHighlighter.Refresh(GetOwnerDocumentExt());
            }
        }

        public virtual TCoordRect GetState_OwnBoundingRectangle()
        {
            var location = DataObject.GetLocation();
            // The default own bounds are a 10 by 10 square around the location; a location of
            // (100, 200) gives Left 95, Bottom 195, Right 105 and Top 205.
            return new TCoordRect
            {
                Left = location.X - 5,
                Bottom = location.Y - 5,
                Right = location.X + 5,
                Top = location.Y + 5
            };
        }

        public virtual bool HasOwnBoundingRectangle()
        {
            return true;
        }
        public string GetState_LocationString()
        {
            // Without an owning document the preference default unit is used, so the string can
            // still be formatted for a detached object.
            var unit = GetOwnerDocumentExt()?.GetState_Unit() ?? Preferences.Preferences.Instance.Get_DefaultUnit();
            return this.GetState_Location().GetDisplayStringFromLocation(unit);
        }

        public virtual TLocation GetState_CenterLocation()
        {
            // The centre is the midpoint of bounds that exclude parameters and hidden objects, so
            // it can differ from GetState_Location and from the cached BoundingRectangle.
            TCoordRect rect = new Utils.BoundingRectangle.BrNoParameterNoHiddenObject(this).Calculate();
            return new TLocation
            {
                X = GeometryUtils.CoordMean(rect.Left, rect.Right),
                Y = GeometryUtils.CoordMean(rect.Top, rect.Bottom),
            };
        }

        public void InitiatePlacementProcess(IGraphicalObject graphicalObject)
        {
            // The placed object's current container is remembered first, and only then is its data
            // object attached to this container, so FinalizePlacementProcess can restore the
            // original owner.
            graphicalObject.PushOwnerContainer();
            this.SetOwnerContainerOnly((graphicalObject as IDataObjectOwner)?.GetDataObject());
        }

        public void FinalizePlacementProcess(IGraphicalObject graphicalObject)
        {
            // When nothing was pushed, there is no previous owner to restore, so the placed data
            // object is detached from this container instead.
            if (!graphicalObject.PopOwnerContainer())
            {
                this.ResetOwnerContainerOnly((graphicalObject as IDataObjectOwner)?.GetDataObject());
            }
        }

        #endregion

        public virtual void SetState_SelectionFlag(bool b)
        {
            this.selectionFlag = b;
        }

        public virtual void SetSelectionWithHitLocation(bool value, TLocation location)
        {
            SetState_Selection(value);
        }

        public virtual void ShiftPositionByXY(int x, int y)
        {
            MoveByXY(x, y);
        }

        public void UpdateHighlightedSpots()
        {
            var doc = GetOwnerDocumentExt();
            doc?.SetState_HighlightedSpotsArrays(this);
        }

        public virtual bool CanDragWires()
        {
            return false;
        }

        public virtual bool IsBusObject()
        {
            // Only whether the text parses as a bus string matters; the number the parser also
            // reports is discarded.
            return EDP.Utils.IsBusString(this.GetState_Text(), out int _);
        }

        public void MarkFontEntryInFontTable()
        {
            DataObject.MarkFontEntryInFontTable();
        }

        public virtual void MarkStyleEntryInStyleTable()
        {
            // The base implementation only forwards to children, including symbols through the
            // template iterator; overrides are expected to mark their own style entries.
            foreach (SchBasicContainer item in GetSpatialTemplateIterator(TLookupDepth.eLookupFirstLevel))
            {
                SchGraphicalObject gObj = item as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.MarkStyleEntryInStyleTable();
                }
            }
        }

        #region UndoRedo

        public void AfterUndoRedoPlace()
        {
        }

        public void AfterUndoRedoModify()
        {
        }

        public virtual bool CanDelete()
        {
            // Objects reporting themselves as schematic block objects cannot be deleted; every
            // other object can unless an override says otherwise.
            return !GetState_IsSchematicBlockObject();
        }

        #endregion

        // accessible by scripts
        public virtual bool Import_FromUserInPhysicalDocument()
        {
            return false;
        }

        public virtual bool IsEditableInPhysicalDocument()
        {
            // The answer is delegated up the graphical container chain, so an object without a
            // graphical container returns false unless an override decides otherwise.
            var container = Container as SchGraphicalObject;
            return container != null && container.IsEditableInPhysicalDocument();
        }

        public virtual void InvalidateBoundsRect(bool withChildren)
        {
            // Resetting to a default rectangle makes the lazy getters recompute both rectangles on
            // their next call.
            this.boundsRect = new TCoordRect();
            this.boundsRectFull = new TCoordRect();

            var gCont = Container as SchGraphicalObject;
            // Parents are invalidated without their children, so the invalidation climbs up to the
            // root without revisiting siblings.
            if (gCont != null)
                gCont.InvalidateBoundsRect(false);

            if (withChildren)
            {
                // Children are reached by index over all direct objects rather than through the
                // spatial filter, so every nested graphical object and its field objects are
                // cleared.
                int count = ObjectsCount();
                for (int i = 0; i < count; i++)
                {
                    var gObj = GetObject(i) as SchGraphicalObject;
                    if (gObj != null)
                    {
                        gObj.InvalidateBoundsRect(true);
                    }
                }

                this.InvalidateFieldObjects(false);
            }
        }

        public virtual void InvalidateTextRect()
        {
            // Every direct child is visited recursively before this object's own field objects, so
            // text rectangles are invalidated throughout the subtree; the bounds caches are not
            // cleared here.
            int count = ObjectsCount();
            for (int i = 0; i < count; i++)
            {
                var gObj = GetObject(i) as SchGraphicalObject;
                if (gObj != null)
                {
                    gObj.InvalidateTextRect();
                }
            }

            this.InvalidateFieldObjects(true);
        }

        public void PushOwnerContainer()
        {
            // The current container is pushed even when it is null, so a later pop knows to detach
            // the object rather than reattach it.
            ownerStack.Push(Container);
        }

        public bool PopOwnerContainer()
        {
            // Returns false when no push is pending, which lets FinalizePlacementProcess fall back
            // to detaching the object from the placing container.
            if (ownerStack.Count > 0)
            {
                var ownerContainer = ownerStack.Pop();
                if (ownerContainer != null)
                {
                    ownerContainer.SetOwnerContainerOnly(DataObject);
                }
                else
                {
                    this.ResetOwnerContainerOnly(DataObject);
                }
                return true;
            }
            return false;
        }

        public virtual void SaveStateBeforeScrapCompile()
        {
            var spatialIterator = GetSpatialIterator();
            // Only spatial first-level children are visited, and each one repeats the call, so the
            // whole spatial subtree saves its state.
            foreach (SchGraphicalObject schGraphicalObject in spatialIterator.OfType<SchGraphicalObject>())
            {
                schGraphicalObject.SaveStateBeforeScrapCompile();
            }
        }

        public virtual void ClearScrapCompileChanges()
        {
            // The mask is cleared directly, without redraw and without the
            // SetState_CompilationMasked propagation; instead each spatial child is cleared by its
            // own recursive call.
            compilationMask = false;
            var spatialIterator = GetSpatialIterator();
            foreach (SchGraphicalObject schGraphicalObject in spatialIterator.OfType<SchGraphicalObject>())
            {
                schGraphicalObject.ClearScrapCompileChanges();
            }
        }

        public virtual void RegisterDefaultParameters()
        {
        }

        #region private and protected functions

        private void InvalidateFieldObjects(bool textRect)
        {
            if (HasFieldObjects())
            {
                // Field objects are collected into a list first and then invalidated, with
                // textRect choosing between text-rectangle and full bounds invalidation for each
                // graphical field.
                var fields = new List<SchBasicContainer>();
                GetFieldObjects(fields);
                foreach (SchBasicContainer field in fields)
                {
                    SchGraphicalObject gObj = field as SchGraphicalObject;
                    if (gObj != null)
                    {
                        if (textRect)
                        {
                            gObj.InvalidateTextRect();
                        }
                        else
                        {
                            gObj.InvalidateBoundsRect(true);
                        }
                    }
                }
            }
        }

        private bool BoundsRectIsValid()
        {
            return !boundsRect.IsCoordRectEmpty();
        }

        private bool BoundsRectFullIsValid()
        {
            return !boundsRectFull.IsCoordRectEmpty();
        }

        protected SchIterator GetSpatialIterator(TLookupDepth depth = TLookupDepth.eLookupFirstLevel)
        {
            // The iterator is built with a sheet lookup scope, then limited to the requested depth
            // and to spatial object ids only.
            var it = new SchIterator(DataObject, TLookupDepth.eLookupSheet) { Depth = depth };
            it.AddObjectIdFilter(RtSchematicExt.SpatialObjectsSet);
            return it;
        }

        protected SchIterator GetSpatialTemplateIterator(TLookupDepth depth = TLookupDepth.eLookupFirstLevel)
        {
            var it = new SchIterator(DataObject, TLookupDepth.eLookupSheet) { Depth = depth };
            // The same filter as the spatial iterator, widened to also yield symbols.
            var objectIds = new HashSet<TObjectId>(RtSchematicExt.SpatialObjectsSet) { TObjectId.eSymbol };
            it.AddObjectIdFilter(objectIds);
            return it;
        }

        protected int GetSuperscriptFontIdInternal(int fontId)
        {
            FontDetails fontDetails = new FontDetails(fontId);
            // The size is scaled to two thirds and truncated, with a tiny epsilon so results like
            // 12 * 2 / 3 stay 8 despite floating-point rounding; size 10 becomes 6, and the id
            // FontDetails reports after the change is returned.
            fontDetails.Size = (int)(fontDetails.Size * 2.0 / 3.0 + 0.000001d);
            return fontDetails.Id;
        }
        #endregion

        public double GetState_PlacementStartTime()
        {
            return placementStartTime;
        }

        public void SetState_PlacementStartTime(double value)
        {
            placementStartTime = value;
        }

        #region Control

        public bool IsControlHit(TLocation location, int tolerance)
        {
            // Controls are tested in order and the first hit ends the loop; with the default empty
            // GetControls, the result is always false.
            foreach (ISchControl control in GetControls())
            {
                if (control.IsControlHit(location, tolerance))
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual IEnumerable<ISchControl> GetControls()
        {
            return Enumerable.Empty<ISchControl>();
        }

        public bool ProcessControlsHit(TLocation location, ISchDocument schDocument, ISCH_GraphicalViewInterface graphicalInterface)
        {
            foreach (ISchControl control in GetControls())
            {
                // The first control that handles the hit stops processing, so later controls never
                // see a location that an earlier one consumed.
                if (control.HitControl(location, schDocument, graphicalInterface))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        public bool IsOnSchematicBlock()
        {
            // use parents so we can avoid infinite loop
            var parent = DataObject.GetOwnerContainer();
            // The walk starts at the owner rather than at this object, so an object that is itself
            // a schematic block data object does not count, and it ends when an owner returns
            // null.
            while (parent != null)
            {
                if (parent is SchDataSchematicBlock)
                    return true;

                parent = parent.GetOwnerContainer();
            }

            return false;
        }
    }
}
