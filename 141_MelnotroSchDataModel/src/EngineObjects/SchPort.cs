/*
 * Schematic port that wraps a SchDataPort data object: name, style, sizes, font and colours are
 * stored on the data object, while connected end, harness state and the override display string
 * are kept here. Move, mirror, rotate and width edits keep arrow style, alignment and location
 * consistent, and re-place a "CrossRef" parameter only when it still sits where it was last
 * auto-placed; that spot is tracked in autoCalculatedLocation. Bounds come from width and height
 * along the port's axis or, for custom-style ports, from children copied out of an object
 * definition. Those custom bounds are cached in customBoundingRect and widened by a computed name
 * text rectangle. Instances must come from Create so that Init runs after construction.
 */
using Basic;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.DataModel.Defaults;
using Melnotro.Sch.DataModel.Defaults.GlobalEngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Edp.Classes.StringParameters;
using RT_SchDataModel;
using rt_basic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchPort : SchParametrizedGroup, ISch_Port, ISchPort, IHarnessTypeHolder, ISchCrossReferenceObject, ISch_CrossReferenceObject, ISch_CustomConnector, ISchematicCustomTextRectObject
    {
        /// <summary>
        /// Harness colour set by SetState_Default, SetState_HarnessColor and
        /// ClearScrapCompileChanges; it is kept only here, not on the data object.
        /// </summary>
        private uint harnessColor;

        /// <summary>
        /// Text shown instead of the name when non-empty; GetState_DisplayString falls back to the
        /// name when this is empty.
        /// </summary>
        private string overrideDisplayString = string.Empty;

        /// <summary>
        /// Which end of the port is connected; it decides which side of the port the CrossRef
        /// parameter is placed on.
        /// </summary>
        private TPortConnectedEnd connectedEnd;

        private bool harnessTypeInferred;

        private bool isHarnessObject;

        private bool isDefaultCrossRefPosition;

        /// <summary>
        /// Set to false only while CalculateCustomBoundingRectangle measures children, so
        /// HasOwnBoundingRectangle reports false during that measurement.
        /// </summary>
        private bool hasOwnBoundingRectangle = true;

        /// <summary>
        /// Spot where the CrossRef parameter was last auto-placed, or UnknownLocation when it is
        /// not known yet; comparing it with the parameter's actual location tells whether the
        /// parameter is still at its default spot.
        /// </summary>
        private TLocation autoCalculatedLocation = UnknownLocation;

        /// <summary>
        /// Cached custom-style bounds of the children, without the text rectangle; null means
        /// recompute on the next request.
        /// </summary>
        private TCoordRect? customBoundingRect;

        /// <summary>
        /// Sentinel with both coordinates at int.MinValue, meaning the auto-placed CrossRef spot
        /// must be computed lazily.
        /// </summary>
        private static readonly TLocation UnknownLocation = new TLocation
        {
            X = int.MinValue,
            Y = int.MinValue
        };

        /// <summary>
        /// Typed view of the base data object; it is null when that object is not a SchDataPort.
        /// </summary>
        public new SchDataPort DataObject => GetDataObject() as SchDataPort;

        /// <summary>
        /// Name text rectangle from the last CalculateCustomBoundingRectangle call that showed the
        /// net name; SetState_Default clears it.
        /// </summary>
        public TCoordRect TextRect { get; private set; }

        protected SchPort(SchDataPort dataObject) : base(dataObject) { }

        /// <summary>
        /// Factory that constructs the port and then runs Init, which applies the defaults.
        /// </summary>
        public static SchPort Create(SchDataPort dataObject)
        {
            var result = new SchPort(dataObject);
            result.Init();
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // Goes through Create so the new port is initialised; a data object that is not a
            // SchDataPort is passed on as null.
            return Create(dataObject as SchDataPort);
        }

        /// <summary>
        /// Initializes the object (in constructor).
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // Applies the defaults in the document's default unit system as a new object.
            SetState_Default(DefaultUnitSystem, true, CreatedByDataObject);
        }

        /// <summary>
        /// Returns the object id of the data object in order to register it to list of
        /// valid objects.
        /// </summary>
        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.ePort;
        }

        /// <summary>
        /// Sets the properties of the object from string parameters.
        /// </summary>
        /// <param name="parameters"></param>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | runs every Process call even after one has returned true, so
            // every present key is applied; the result is true if any call returned true.
            return base.SetFromParameters(parameters)
                | parameters.Process("Name", v => DataObject.SetName(v))
                | parameters.Process("Style", (int v) => DataObject.SetStyle((TPortArrowStyle) v))
                | parameters.Process("IOType", (int v) => DataObject.SetIOType((TPortIO) v))
                | parameters.Process("Alignment", (int v) => DataObject.SetAlignment((THorizontalAlign) v))
                | parameters.Process("Width", DataObject.SetWidth)
                | parameters.Process("Height", DataObject.SetHeight)
                | parameters.Process("AreaColor", SetState_AreaColor)
                | parameters.Process("TextColor", DataObject.SetTextColor)
                | parameters.Process("FontID", v =>
                {
                    // A font description resolves to an id; only positive ids are applied, so the
                    // current font is kept otherwise.
                    var id = SchDataFontManager.Instance.GetFontIdFromDescription(v);
                    if (id > 0)
                    {
                        SetState_FontId(id);
                    }
                })
                | parameters.Process("OverrideDisplayString", v => overrideDisplayString = v)
                | parameters.Process("BorderWidth", (int v) => DataObject.SetBorderWidth((TSize) v))
                ;
        }

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            // Port-specific state is reset after the base defaults; autoCalculatedLocation and the
            // one-shot cross-reference flag are left as they are.
            base.SetState_Default(unit, isNewObject, byDataObject);

            connectedEnd = TPortConnectedEnd.ePortConnectedEnd_None;
            overrideDisplayString = string.Empty;
            harnessTypeInferred = false;
            isHarnessObject = false;
            harnessColor = 15187117u;
            customBoundingRect = null;
            hasOwnBoundingRectangle = true;
            TextRect = default;
        }

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchPort port)
            {
                port.connectedEnd = connectedEnd;
                port.overrideDisplayString = overrideDisplayString;
                port.harnessTypeInferred = harnessTypeInferred;
                port.isHarnessObject = isHarnessObject;
                // The copy gets its own autoCalculatedLocation, so this flag carries whether the
                // CrossRef is at its default spot; the copy's next IsDefaultCrossRefPosition call
                // then returns true once.
                port.isDefaultCrossRefPosition = isDefaultCrossRefPosition || IsDefaultCrossRefPosition();
                // custom style fields
                port.hasOwnBoundingRectangle = hasOwnBoundingRectangle;
                port.customBoundingRect = customBoundingRect;
                port.TextRect = TextRect;
            }
        }

        /*
         * IGraphicalObject Members
         */

        public override void Mirror(TLocation axisLocation)
        {
            // Autoposition of the CrossRef parameter is switched off around base.Mirror and
            // restored afterwards. Whether the parameter sits at its default spot is recorded
            // before anything moves.
            var param = GetState_ParameterByName("CrossRef");
            var autoposition = param?.GetState_Autoposition() ?? false;
            param?.SetState_Autoposition(false);
            var isDefault = IsDefaultCrossRefPosition(param);
            base.Mirror(axisLocation);
            param?.SetState_Autoposition(autoposition);

            var location = GetState_Location();

            // For a horizontal port the location is the left end. After mirroring, the port
            // extends the other way, so the location is pulled back by the width and left/right
            // alignment are swapped, keeping text on the same visual side.
            if (!IsVertical())
            {
                location.X -= DataObject.GetWidth();
                var align = DataObject.GetAlignment();
                if (align == THorizontalAlign.eLeftAlign)
                {
                    DataObject.SetAlignment(THorizontalAlign.eRightAlign);
                }
                else if (align == THorizontalAlign.eRightAlign)
                {
                    DataObject.SetAlignment(THorizontalAlign.eLeftAlign);
                }

                SetState_Location(location);
            }

            var style = DataObject.GetStyle();
            if (style == TPortArrowStyle.ePortArrow_RightLeft)
            {
                DataObject.SetStyle(TPortArrowStyle.ePortArrow_RightLeft);
            }
            else if (style == TPortArrowStyle.ePortLeftRight)
            {
                DataObject.SetStyle(TPortArrowStyle.ePortLeftRight);
            }

            // A parameter at its default spot is placed again from the new geometry; otherwise
            // only the remembered spot is mirrored, so later comparisons against the moved
            // parameter still work.
            if (isDefault)
            {
                CalculateCrossRefPosition();
            }
            else
            {
                autoCalculatedLocation = GeometryUtils.MirrorCoords(axisLocation, autoCalculatedLocation);
            }
        }

        public override void RotateBy90(TLocation center, TRotationBy90 rotateBy)
        {
            // A zero rotation changes nothing, so the cross-reference state is not touched.
            if (rotateBy == TRotationBy90.eRotate0)
            {
                return;
            }

            var param = GetState_ParameterByName("CrossRef");
            var autoposition = param?.GetState_Autoposition() ?? false;
            param?.SetState_Autoposition(false);
            var isDefault = IsDefaultCrossRefPosition(param);

            // Children, including the CrossRef parameter, are rotated one by one with autoposition
            // disabled, as in Mirror.
            foreach (var child in GetSpatialIterator())
            {
                if (child is IGraphicalObject graphicalObject)
                {
                    graphicalObject.RotateBy90(center, rotateBy);
                }
            }

            param?.SetState_Autoposition(autoposition);

            var location = GetState_Location();
            // The corner is the far end of the port, one width away along its axis. Both ends are
            // rotated and the smaller coordinates become the new location, so the location stays
            // at the lower or left end.
            var corner = location;

            var isVertical = IsVertical();
            if (isVertical)
            {
                corner.Y += DataObject.GetWidth();
            }
            else
            {
                corner.X += DataObject.GetWidth();
            }

            location = GeometryUtils.RotateLocation(center, rotateBy, location);
            corner = GeometryUtils.RotateLocation(center, rotateBy, corner);

            SetState_Location(new TLocation
            {
                X = Math.Min(location.X, corner.X),
                Y = Math.Min(location.Y, corner.Y),
            });

            var align = DataObject.GetAlignment();
            var style = DataObject.GetStyle();
            
            // The rotation's integer value is used as a count of quarter turns. Each turn swaps
            // left/right alignment when the port is horizontal before that turn, maps the style to
            // its turned form and flips the axis. Example: a horizontal, left-aligned ePortNone
            // port turned twice becomes ePortArrow_Up, then ePortNone again, and ends
            // right-aligned, because only the first turn starts horizontal.
            for (int x = 0; x < (int) rotateBy; x++)
            {
                if (!isVertical)
                {
                    switch (align)
                    {
                        case THorizontalAlign.eLeftAlign: align = THorizontalAlign.eRightAlign; break;
                        case THorizontalAlign.eRightAlign: align = THorizontalAlign.eLeftAlign; break;
                    }
                }

                switch (style)
                {
                    case TPortArrowStyle.ePortNone: style = TPortArrowStyle.ePortArrow_Up; break;
                    case TPortArrowStyle.ePortLeftRight: style = TPortArrowStyle.ePortArrow_DownUp; break;
                    case TPortArrowStyle.ePortArrow_RightLeft: style = TPortArrowStyle.ePortArrow_UpDown; break;
                    case TPortArrowStyle.ePortArrow_BitHatch: style = TPortArrowStyle.ePortArrow_BitHatchUp; break;
                    case TPortArrowStyle.ePortArrow_Up: style = TPortArrowStyle.ePortNone; break;
                    case TPortArrowStyle.ePortArrow_UpDown: style = TPortArrowStyle.ePortLeftRight; break;
                    case TPortArrowStyle.ePortArrow_DownUp: style = TPortArrowStyle.ePortArrow_RightLeft; break;
                    case TPortArrowStyle.ePortArrow_BitHatchUp: style = TPortArrowStyle.ePortArrow_BitHatch; break;
                    // Any style outside the eight handled ones stops the rotation with an
                    // exception, before alignment and style are written back.
                    default: throw new ArgumentOutOfRangeException($"Unhandled value for port style: {DataObject.GetStyle()}");
                }

                isVertical = !isVertical;
            }

            DataObject.SetAlignment(align);
            DataObject.SetStyle(style);

            // Same choice as in Mirror: place the CrossRef again, or rotate the remembered spot
            // along with the port.
            if (isDefault)
            {
                CalculateCrossRefPosition();
            }
            else
            {
                autoCalculatedLocation = GeometryUtils.RotateLocation(center, rotateBy, autoCalculatedLocation);
            }
        }

        /*
         * IObject2 Members
         */

        /// <summary>
        /// Gets ISch_BasicContainer.GetState_IdentifierString() method.
        /// </summary>
        /// <returns></returns>
        public override string GetState_IdentifierString()
        {
            // Harness ports are identified as "name {harness type}", other ports as "name (IO type
            // string)", for example "DATA {Bus}".
            if (GetState_IsHarnessObject())
            {
                return DataObject.GetName() + " {" + GetState_HarnessType() + "}";
            }

            return DataObject.GetName() + " (" + DataObject.GetIOType().GetStateStringPortIO() + ")";
        }
        
        /*
         * ISch_BasicContainer Members
         */
        
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            // Custom-style ports take their bounds from the object definition's children and text;
            // the width adjustment below then does not happen.
            if (GetState_IsCustomStyle())
            {
                return CalculateCustomBoundingRectangle();
            }
            
            // With this preference on, every bounds request first resets the width from the name
            // length, so the returned rectangle reflects the current name.
            if (Preferences.Preferences.Instance.Get_UseDratatiaPortWidth())
            {
                AdjustWidth();
            }

            var location = GetState_Location();
            // Half the height plus one, measured across the port's axis. Example: height 10 gives
            // 6, so a horizontal port at (100,50) with width 30 spans Left 100, Right 130, Top 56,
            // Bottom 44.
            var y = DataObject.GetHeight() / 2 + 1;

            if (IsVertical())
            {
                // A vertical port extends upward from its location by the width and is centred on
                // X.
                return new TCoordRect
                {
                    Left = location.X - y,
                    Right = location.X + y,
                    Top = location.Y + DataObject.GetWidth(),
                    Bottom = location.Y,
                };
            }

            return new TCoordRect
            {
                Left = location.X,
                Right = location.X + DataObject.GetWidth(),
                Top = location.Y + y,
                Bottom = location.Y - y,
            };
        }
        
        public override void InvalidateTextRect()
        {
            // For custom ports the cache is dropped and rebuilt at once, which also refreshes
            // TextRect and the data object's port locations, before the base invalidation runs.
            if (GetState_IsCustomStyle())
            {
                customBoundingRect = null;
                // Update cached boundings
                CalculateCustomBoundingRectangle();
            }

            base.InvalidateTextRect();
        }

        /// <summary>
        /// Checks if the object has its own boundning object.
        /// </summary>
        public override bool HasOwnBoundingRectangle()
        {
            return hasOwnBoundingRectangle;
        }
        
        /// <summary>
        /// Calculates boundings for custom style port.
        /// </summary>
        private TCoordRect CalculateCustomBoundingRectangle()
        {
            // Children are measured and port locations recalculated only when the cache is empty.
            // The text rectangle is computed on every call, so name, font and alignment changes
            // show up without clearing the cache.
            if (customBoundingRect == null)
            {
                hasOwnBoundingRectangle = false;
                try
                {
                    // Only visible children, excluding parameters, count towards the custom
                    // bounds.
                    customBoundingRect = new BrVisibleChildrenNoParameter(this).Calculate();
                }
                finally
                {
                    // The port boundings are calculated many times,
                    // children boudings shouldn't be updated after port boundings calculated.
                    hasOwnBoundingRectangle = true;
                }
                
                DataObject.CalcPortLocations(customBoundingRect);
            }

            if (CalculateTextRect(customBoundingRect.Value, out var textRect))
            {
                TextRect = textRect;
                // When the net name is shown, the result is the smallest rectangle enclosing both
                // the text and the children.
                return GeometryUtils.EnclosingRectangle(TextRect, customBoundingRect.Value);
            }

            return customBoundingRect.Value;
        }
        
        /// <summary>
        /// Calculates text rect and bounding rectangle inflated by text.
        /// </summary>
        private bool CalculateTextRect(TCoordRect boundingRect, out TCoordRect textRect)
        {
            // With the net name hidden there is no text rectangle, and the caller keeps only the
            // children's bounds.
            if (!GetState_ShowNetName())
            {
                textRect = default;
                return false;
            }

            var textRectCalculator = IoCProvider.Resolve<IStringSizeCalculator>();
            // The size calculator is used only for the string's width and height; its position is
            // overwritten below.
            textRect = textRectCalculator.GetStringBounds(
                boundingRect.Location1,
                GetState_DisplayString(), 
                GetState_FontId());

            var textHeight = textRect.Height();
            var textWidth = textRect.Width();

            // Vertical text is turned, so its height runs along X and its width along Y. It is
            // centred across the port, and alignment chooses centre, below the bottom edge for
            // right alignment, or above the top edge otherwise, with a fixed gap of 200000.
            if (IsVertical())
            {
                textRect.Left = boundingRect.Left + (boundingRect.Width() - textHeight) / 2;
                textRect.Right = textRect.Left + textHeight;
                switch (GetState_Alignment())
                {
                    case THorizontalAlign.eHorizontalCentreAlign:
                        textRect.Top = boundingRect.Top - (boundingRect.Height() - textWidth) / 2;
                        break;
                    case THorizontalAlign.eRightAlign:
                        textRect.Top = boundingRect.Bottom - 200000;
                        break;
                    default:
                        textRect.Top = boundingRect.Top + 200000 + textWidth;
                        break;
                }

                textRect.Bottom = textRect.Top - textWidth;
            }
            else
            {
                // Horizontal text is centred vertically on the bounds. Centre alignment centres it
                // horizontally; right alignment puts it past the right edge plus 200000, and other
                // alignments put it before the left edge. Example: bounds 0..1000 and text width
                // 300 centred give Left 350, Right 650.
                textRect.Top = boundingRect.Top - (boundingRect.Height() - textHeight) / 2;
                textRect.Bottom = textRect.Top - textHeight;
                switch (GetState_Alignment())
                {
                    case THorizontalAlign.eHorizontalCentreAlign:
                        textRect.Left = boundingRect.Left + (boundingRect.Width() - textWidth) / 2;
                        break;
                    case THorizontalAlign.eRightAlign:
                        textRect.Left = boundingRect.Right + 200000;
                        break;
                    default:
                        textRect.Left = boundingRect.Left - 200000 - textWidth;
                        break;
                }

                textRect.Right = textRect.Left + textWidth;
            }
            
            return true;
        }

        /// <summary>
        /// Gets ISch_BasicContainer.GetState_PopupString() method.
        /// </summary>
        /// <returns></returns>
        public override string? GetState_PopupString()
        {
            if (GetState_IsHarnessObject())
            {
                // A harness popup is used only when non-empty; otherwise the base popup applies.
                var popupString = HarnessUtils.GetHarnessObjectPopupString(this, GetState_Name());
                if (popupString.Length > 0)
                {
                    return popupString;
                }
            }

            return base.GetState_PopupString();
        }

        /// <summary>
        /// Gets ISch_BasicContainer.GetState_CenterLocation() method.
        /// </summary>
        public override TLocation GetState_CenterLocation()
        {
            // The anchor location is returned as the centre, not the middle of the bounds.
            return GetState_Location();
        }

        /// <summary>
        /// Checks whether the object can be deleted from its owner document.
        /// </summary>
        /// <returns></returns>
        public override bool CanDelete()
        {
            var document = GetOwnerDocumentExt();
            // Without an owner document only the base rule decides; otherwise the document must
            // also allow the deletion.
            return base.CanDelete() && (document == null || document.CanDeleteObject(this));
        }

        /// <summary>
        /// Implementation of method declared in ISch_BasicContainer.
        /// </summary>
        public override bool CanDragWires()
        {
            return true;
        }

        /*
         * ISch_Port Members
         */

        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            // A null increment counts as empty. Only the port name is incremented, in place, and
            // then written back.
            incStringA = incStringA ?? string.Empty;
            var name = DataObject.GetName();
            RtUtilEx.GeneralStringInc(ref name, incStringA, removeLeadingZero);
            DataObject.SetName(name);
        }

        public override void PostProcess_Import_FromUser()
        {
            // With the width preference on, a port imported from the user gets its width derived
            // from the name before the base post-processing runs.
            if (Preferences.Preferences.Instance.Get_UseDratatiaPortWidth())
            {
                AdjustWidth();
            }

            base.PostProcess_Import_FromUser();
        }

        public void SetState_Name(string value)
        {
            DataObject.SetName(value ?? string.Empty);
        }

        public void SetState_Style(TPortArrowStyle value)
        {
            DataObject.SetStyle(value);
        }

        public void SetState_IOType(TPortIO value)
        {
            // Harness ports ignore IO type changes, matching GetState_IOType, which reports them
            // as unspecified.
            if (!GetState_IsHarnessObject())
            {
                DataObject.SetIOType(value);
            }
        }

        public void SetState_Alignment(THorizontalAlign value)
        {
            // An unchanged alignment returns early so the text rectangle is not invalidated
            // needlessly.
            if (DataObject.GetAlignment() == value)
            {
                // Just to be sure that value wasn't changed directly.
                return;
            }

            DataObject.SetAlignment(value);
            InvalidateTextRect();
        }

        public void SetState_TextColor(uint value)
        {
            DataObject.SetTextColor(value);
        }

        public void SetState_Width(int value)
        {
            // Whether the CrossRef sits at its default spot is checked before the width changes,
            // because the spot depends on the bounds; if it does, it is placed again for the new
            // width.
            var isDefault = IsDefaultCrossRefPosition();
            DataObject.SetWidth(value);
            if (isDefault)
            {
                CalculateCrossRefPosition();
            }
        }

        public void SetState_Height(int value)
        {
            DataObject.SetHeight(value);
        }

        public void SetState_FontId(int fontId)
        {
            // An unchanged font id returns early, so the text rectangle is invalidated only on a
            // real change.
            if (DataObject.GetFontID() == fontId)
            {
                // Just to be sure that value wasn't changed directly.
                return;
            }

            DataObject.SetFontID(fontId);
            InvalidateTextRect();
        }

        public void SetState_BorderWidth(TSize value)
        {
            DataObject.SetBorderWidth(value);
        }

        public void SetState_AutoSize(bool value)
        {
            DataObject.SetAutoSize(value);
        }
        
        public void SetState_ShowNetName(bool value)
        {
            DataObject.ShowNetName = value;
        }

        private void CalculateCrossRefPosition(ISchParameter param = null)
        {
            // Without an argument the port's own CrossRef parameter is used; if there is none,
            // nothing happens.
            if (param == null)
            {
                param = GetState_ParameterByName("CrossRef");
            }
            if (param == null)
            {
                return;
            }

            var (position, justification, rotation) =
                CalculateCrossRefPositionInternal(param);

            // The same quarter-turn count that normalised the replica is applied to the real
            // parameter around the new position, before justification and location are set.
            param.RotateBy90(position, rotation);
            param.SetState_Justification(justification);
            param.SetState_Location(position);

            // Needed for later checkups which allow us to automatically move
            // the cross reference parameter when we move the port -
            // otherwise the param position would remain unchanged.
            autoCalculatedLocation = position;
        }

        /// <summary>
        /// Calculates initial (not rotated) position, justification and rotation
        /// of CrossRef parameter.
        /// </summary>
        private (TLocation position, TTextJustification justification, TRotationBy90 rotation)
            CalculateCrossRefPositionInternal(ISchParameter parameter)
        {
            // Fixed gap between the port's bounds and the CrossRef anchor.
            const int distance = 200000;

            // The work is done on a replica, so the real parameter is not moved or rotated while
            // the spot is computed.
            var param = (ISchParameter) parameter.I_Replicate_ForgetOriginal();

            var orient = param.GetState_Orientation();
            var align = DataObject.GetAlignment();
            int rotationCounter = 0;

            // Bounds may adjust the width first, depending on the width preference.
            var boundings = GetState_OwnBoundingRectangle();

            if (!IsVertical())
            {
                // Horizontal ports want the parameter at eRotate0. The enum value is treated as
                // quarter turns, so 4 - orient more turns complete the circle; an orientation
                // whose value is 1 needs 3 more turns.
                if (param.GetState_Orientation() != TRotationBy90.eRotate0)
                {
                    rotationCounter = 4 - (int) orient;
                    if (rotationCounter != 0)
                    {
                        param.RotateBy90(param.GetState_OwnBoundingRectangle().GetCenter(), (TRotationBy90) rotationCounter);
                    }
                }

                // The anchor starts at the left edge, halfway between top and bottom.
                var loc = new TLocation()
                {
                    X = boundings.Left,
                    Y = boundings.Top - ((boundings.Top - boundings.Bottom) / 2),
                };
                param.SetState_Location(loc);

                // The parameter goes to the right of the port when the origin is connected, or
                // when the port is right-aligned and the extremity is not connected. Otherwise it
                // goes to the left, justified so the text ends at the anchor.
                if (connectedEnd == TPortConnectedEnd.ePortConnectedEnd_Origin
                    || ((align == THorizontalAlign.eRightAlign) && (connectedEnd != TPortConnectedEnd.ePortConnectedEnd_Extremity)))
                {
                    param.MoveByXY(boundings.Width() + distance, 0);
                    param.SetState_Justification(TTextJustification.eJustify_CenterLeft);
                }
                else
                {
                    param.MoveByXY(-distance, 0);
                    param.SetState_Justification(TTextJustification.eJustify_CenterRight);
                }
            }
            else
            {
                // Vertical ports want eRotate90; the count 1 - orient is wrapped into 0..3, so an
                // orientation with value 3 gives -2 and then 2 quarter turns.
                if (param.GetState_Orientation() != TRotationBy90.eRotate90)
                {
                    rotationCounter = 1 - (int) orient;
                    if (rotationCounter < 0)
                    {
                        rotationCounter += 4;
                    }
                    if (rotationCounter != 0)
                    {
                        param.RotateBy90(param.GetState_OwnBoundingRectangle().GetCenter(), (TRotationBy90) rotationCounter);
                    }
                }

                // The anchor starts at the bottom edge, centred across the port.
                var loc = new TLocation()
                {
                    X = boundings.Left + ((boundings.Right - boundings.Left) / 2),
                    Y = boundings.Bottom,
                };
                param.SetState_Location(loc);

                // The parameter goes below the port when the extremity is connected, or when the
                // port is right-aligned and the origin is not connected. Otherwise it goes above
                // the top by the height plus the gap.
                if (connectedEnd == TPortConnectedEnd.ePortConnectedEnd_Extremity
                    || ((align == THorizontalAlign.eRightAlign) && (connectedEnd != TPortConnectedEnd.ePortConnectedEnd_Origin)))
                {
                    param.MoveByXY(0, -distance);
                    param.SetState_Justification(TTextJustification.eJustify_CenterRight);
                }
                else
                {
                    param.MoveByXY(0, boundings.Height() + distance);
                    param.SetState_Justification(TTextJustification.eJustify_CenterLeft);
                }
            }
           
            // The rotation returned is the number of quarter turns applied to the replica, or zero
            // when none were needed.
            return (
                param.GetState_Location(),
                param.GetState_Justification(),
                (TRotationBy90) rotationCounter);
        }

        public void SetState_CrossRef(string value)
        {
            value = value ?? string.Empty;
            var param = GetState_ParameterByName("CrossRef");
            // An existing CrossRef only has its text replaced; its position is kept.
            if (param != null)
            {
                param.SetState_Text(value);
                return;
            }
            
            // The hidden default for a new CrossRef is read for the owner document's unit system,
            // or for the default unit system when there is no owner document.
            var unit = GetOwnerDocumentExt()?.GetState_UnitSystem() ?? DefaultUnitSystem;

            // A new CrossRef is a locked string parameter with its name hidden, placed at once so
            // autoCalculatedLocation matches it.
            param = AddParameter(TParameterType.eParameterType_String, "CrossRef", value);
            param.SetState_ShowName(false);
            param.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParameterReadOnlyState_Locked);

            param.SetState_IsHidden(GetState_DefaultCrossRefHidden(unit));
            CalculateCrossRefPosition(param);
        }
        
        public override void SetState_Text(string value)
        {
            // Unchanged text returns early; otherwise the name, never null, is stored and the text
            // rectangle invalidated.
            if (String.Equals(DataObject.GetName(), value))
            {
                // Just to be sure that value wasn't changed directly.
                return;
            }
            
            DataObject.SetName(value ?? string.Empty);
            InvalidateTextRect();
        }

        public void SetState_ConnectedEnd(TPortConnectedEnd value)
        {
            connectedEnd = value;
            
            // The connected end changes the default CrossRef side, so a parameter still at its
            // default spot is moved to the new side before redrawing.
            var param = GetState_ParameterByName("CrossRef");
            if (param != null && IsDefaultCrossRefPosition(param))
            {
                CalculateCrossRefPosition(param);
            }

            GraphicallyInvalidate();
        }

        private bool IsDefaultCrossRefPosition(ISchParameter param = null)
        {
            if (param == null)
            {
                param = GetState_ParameterByName("CrossRef");
            }

            if (param == null)
            {
                return false;
            }

            var comparer = new TLocationComparer();

            // The first check after creation or DeleteCrossRef computes the default spot lazily
            // from the current geometry.
            if (comparer.Equals(autoCalculatedLocation, UnknownLocation))
            {
                var value = CalculateCrossRefPositionInternal(param);
                autoCalculatedLocation = value.position;
            }
            
            // IsDefaultCrossRefPosition is used to keep CrossRef parameter
            // at its default position. If the flag is set to true, we manually recalculate 
            // the position, and reset the flag after.
            // Our only hook here is base.Move, that was called when the port was moved,
            // but AFTER the reference location was already moved.
            // So here we are checking the flag after the port move,
            // but we are recalculating the location before the cross ref param move.
            if (isDefaultCrossRefPosition)
            {
                // Checking if it was moved.
                isDefaultCrossRefPosition = false;
                
                // Before CalcPosition we need to know the *pre-move* location of the port,
                // to calculate the correct movement of the crossref.
                if (!comparer.Equals(autoCalculatedLocation, param.GetState_Location()))
                {
                    var value = CalculateCrossRefPositionInternal(param);
                    autoCalculatedLocation = value.position;
                }

                return true;
            }

            // The parameter counts as default only when it sits exactly at the remembered
            // auto-placed spot.
            return comparer.Equals(autoCalculatedLocation, param.GetState_Location());
        }

        private void SetUnknownCrossRefPosition()
        {
            // Forces the next IsDefaultCrossRefPosition call to recompute the default spot.
            autoCalculatedLocation = UnknownLocation;
        }

        public void SetState_OverrideDisplayString(string value)
        {
            overrideDisplayString = value ?? string.Empty;
        }

        public void SetState_HarnessTypeInferred(bool value)
        {
            harnessTypeInferred = value;
        }

        public void SetState_IsHarnessObject(bool value)
        {
            isHarnessObject = value;
        }

        public void SetState_HarnessType(string value)
        {
            DataObject.SetHarnessType(value ?? string.Empty);
        }

        public string GetState_Name()
        {
            return DataObject.GetName();
        }

        public TPortArrowStyle GetState_Style()
        {
            return DataObject.GetStyle();
        }

        public TPortIO GetState_IOType()
        {
            // Harness ports always report an unspecified IO type, whatever the data object holds.
            return isHarnessObject ? TPortIO.ePortUnspecified : DataObject.GetIOType();
        }

        public THorizontalAlign GetState_Alignment()
        {
            return DataObject.GetAlignment();
        }

        public uint GetState_TextColor()
        {
            return DataObject.GetTextColor();
        }

        public int GetState_Width()
        {
            return DataObject.GetWidth();
        }

        public int GetState_Height()
        {
            return DataObject.GetHeight();
        }

        public int GetState_FontId()
        {
            return DataObject.GetFontID();
        }

        public TSize GetState_BorderWidth()
        {
            return DataObject.GetBorderWidth();
        }

        public bool GetState_AutoSize()
        {
            return DataObject.GetAutoSize();
        }

        public string GetState_CrossRef()
        {
            var param = GetState_ParameterByName("CrossRef");
            // No CrossRef parameter reads as an empty string.
            return param?.GetState_Text() ?? string.Empty;
        }

        public string GetState_CrossRefObjectsInfo()
        {
            return CrossReferenceObjectUtils.GetCrossRefObjectsInfo(this);
        }

        public override string GetState_Text()
        {
            return DataObject.GetName();
        }

        public TPortConnectedEnd GetState_ConnectedEnd()
        {
            return connectedEnd;
        }

        public string GetState_OverrideDisplayString()
        {
            return overrideDisplayString;
        }

        public string GetState_DisplayString()
        {
            // The override text wins whenever it is non-empty; otherwise the port name is
            // displayed and measured.
            return overrideDisplayString.Length == 0 ? DataObject.GetName() : overrideDisplayString;
        }

        public bool GetState_HarnessTypeInferred()
        {
            return harnessTypeInferred;
        }

        public bool GetState_IsHarnessObject()
        {
            return isHarnessObject;
        }

        public string GetState_HarnessType()
        {
            return DataObject.GetHarnessType();
        }

        public string GetState_NetNamesForPort()
        {
            // Net names are computed by the data model helper.
            return SchDataModel.Instance.Helper.TPort_GetState_NetNamesForPort(this);
        }

        public bool GetState_ShowNetName()
        {
            return DataObject.ShowNetName;
        }
        
        public bool IsVertical()
        {
            // Relies on enum order: every style at or after ePortArrow_Up counts as vertical, and
            // the earlier styles as horizontal.
            return (int) DataObject.GetStyle() >= (int) TPortArrowStyle.ePortArrow_Up;
        }

        public TRotationBy90 GetOrientation()
        {
            // The arrow style maps to a rotation that CorrectObjectDefinitionPosition uses to tell
            // horizontal from vertical; unlisted styles give eRotate0.
            var style = DataObject.GetStyle();
            switch (style)
            {
                case TPortArrowStyle.ePortArrow_RightLeft:
                    return TRotationBy90.eRotate0;
                case TPortArrowStyle.ePortArrow_UpDown:
                    return TRotationBy90.eRotate90;
                case TPortArrowStyle.ePortLeftRight:
                    return TRotationBy90.eRotate180;
                case TPortArrowStyle.ePortArrow_DownUp:
                    return TRotationBy90.eRotate270;
                case TPortArrowStyle.ePortArrow_Up:
                case TPortArrowStyle.ePortArrow_BitHatchUp:
                    return TRotationBy90.eRotate90;
                default:
                    return TRotationBy90.eRotate0;
            }
        }

        /// <summary>
        /// AdjustWidth
        /// </summary>
        public void AdjustWidth()
        {
            // The width grows with the name: each character adds 800000 on top of 400000, and the
            // horizontal arrow styles add 1000000 more, with 3000000 as the floor. Example: "CLK"
            // gives 2800000, raised to 3000000; with ePortArrow_RightLeft it gives 3800000.
            var width = DataObject.GetName().Length * 800000 + 400000;
            if (DataObject.GetStyle().OneOf(
                TPortArrowStyle.ePortArrow_RightLeft,
                TPortArrowStyle.ePortLeftRight,
                TPortArrowStyle.ePortArrow_BitHatch)
            )
            {
                width += 1000000;
            }

            DataObject.SetWidth(Math.Max(width, 3000000));
        }

        /// <summary>
        /// Return the X grid size to the next segment/snap grid size
        /// </summary>
        public void RegridWidth()
        {
            // A missing document or a zero snap grid leaves the width unchanged.
            var densityOfTargetDocument = GetOwnerDocumentExt()?.GetState_SnapGridSize() ?? 0;
            if (densityOfTargetDocument != 0)
            {
                // The width is rounded up to the next multiple of the grid. Example: width 2500000
                // on grid 1000000 leaves remainder 500000 and becomes 3000000.
                var remainder = DataObject.GetWidth() % densityOfTargetDocument;
                if (remainder != 0)
                {
                    DataObject.SetWidth(DataObject.GetWidth() + (densityOfTargetDocument - remainder));
                }
            }
        }

        /// <summary>
        /// Toggle the connection type of the port.
        /// </summary>
        /// <param name="wholeCycle">if set to <c>true</c> [whole cycle].</param>
        public void ToggleIOType(bool wholeCycle)
        {
            var current = DataObject.GetIOType();
            // A whole cycle steps to the next IO type value and wraps from bidirectional back to
            // unspecified, relying on bidirectional being the last value. Otherwise only input and
            // output swap, and other types stay as they are.
            if (wholeCycle)
            {
                if (current == TPortIO.ePortBidirectional)
                {
                    DataObject.SetIOType(TPortIO.ePortUnspecified);
                }
                else
                {
                    DataObject.SetIOType((TPortIO) ((int) current + 1));
                }
            }
            else if (current == TPortIO.ePortInput)
            {
                DataObject.SetIOType(TPortIO.ePortOutput);
            }
            else if (current == TPortIO.ePortOutput)
            {
                DataObject.SetIOType(TPortIO.ePortInput);
            }
        }

        /// <summary>
        /// Deletes the CrossRef parameter of the object.
        /// </summary>
        public void DeleteCrossRef()
        {
            var param = GetState_ParameterByName("CrossRef");
            if (param != null)
            {
                // The parameter is removed and the remembered spot reset, so a later CrossRef is
                // placed from scratch.
                RemoveParameter(param);
            }
            SetUnknownCrossRefPosition();
        }

        public virtual void SetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem, bool value)
        {
            // The setting is stored on the shared global port object for the unit system, not on
            // this port; nothing is stored when that object is not a GlobalSchPort.
            if (ObjectsFactory.Instance.GetGlobalObject(GetState_ObjectId(), argUnitSystem, TExtendedObjectId.eConnectorObject) is GlobalSchPort globalObject)
            {
                globalObject.SetState_DefaultCrossRefHidden(argUnitSystem, value);
            }
        }

        public virtual bool GetState_DefaultCrossRefHidden(TUnitSystem argUnitSystem)
        {
            // Reads false when no GlobalSchPort exists for the unit system.
            return ObjectsFactory.Instance.GetGlobalObject(GetState_ObjectId(), argUnitSystem, TExtendedObjectId.eConnectorObject) is GlobalSchPort globalObject && globalObject.GetState_DefaultCrossRefHidden(argUnitSystem);
        }

        public void SetState_HarnessColor(uint value)
        {
            harnessColor = value;
        }

        public uint GetState_HarnessColor()
        {
            return harnessColor;
        }

        public override void MoveByXY(int x, int y)
        {
            // The default check runs before the move. A default CrossRef is placed again from the
            // new geometry; otherwise the remembered spot is shifted by the same delta, so it
            // stays comparable with the parameter.
            var isDefault = IsDefaultCrossRefPosition();
            
            base.MoveByXY(x, y);
            if (isDefault)
            {
                CalculateCrossRefPosition();
            }
            else
            {
                autoCalculatedLocation.X += x;
                autoCalculatedLocation.Y += y;
            }
        }

        public override void MoveToXY(int x, int y)
        {
            // The old location is kept to turn the absolute target into a delta; moving from
            // (100,100) to (150,80) shifts the remembered spot by (50,-20).
            var previousLocation = GetState_Location();
            
            var isDefault = IsDefaultCrossRefPosition();
            
            base.MoveToXY(x, y);
            if (isDefault)
            {
                CalculateCrossRefPosition();
            }
            else
            {
                autoCalculatedLocation.X += x - previousLocation.X;
                autoCalculatedLocation.Y += y - previousLocation.Y;
            }
        }

        public override void SetState_Location(TLocation location)
        {
            // Same pattern as MoveToXY, so callers that set the location directly also keep the
            // CrossRef in step.
            var previousLocation = GetState_Location();
            
            var isDefault = IsDefaultCrossRefPosition();

            base.SetState_Location(location);
            if (isDefault)
            {
                CalculateCrossRefPosition();
            }
            else
            {
                autoCalculatedLocation.X += location.X - previousLocation.X;
                autoCalculatedLocation.Y += location.Y - previousLocation.Y;
            }
        }

        public override void ClearScrapCompileChanges()
        {
            // Resets the state added during compilation. SetState_ConnectedEnd also moves a
            // default CrossRef and redraws; the harness colour returns to its default value.
            SetState_ConnectedEnd(TPortConnectedEnd.ePortConnectedEnd_None);
            SetState_HarnessType(string.Empty);
            SetState_HarnessTypeInferred(false);
            SetState_IsHarnessObject(false);
            SetState_HarnessColor(15187117u);

            base.ClearScrapCompileChanges();
        }

        #region ISchSetCustomMode Members

        public bool GetState_IsCustomStyle()
        {
            // A port is custom-style exactly when it refers to an object definition id.
            return !string.IsNullOrEmpty(DataObject.ObjectDefinitionId);
        }

        /// <summary>
        /// Sets component item to custom mode.
        /// </summary>
        /// <param name="component">ISch_Component</param>
        public void SetCustomMode(ISch_Component component)
        {
            SetCustomModeInternal(component, false);
        }

        /// <summary>
        /// Sets component item to custom mode.
        /// Corrects position of Object definition.
        /// On finding an existing definition:
        ///     - moves the primitives to the right;
        /// putting  correct position of component name.
        /// On objects creation:
        ///     - fixing negative coordinates for left oriented port.
        /// </summary>
        /// <param name="component">ISch_Component</param>
        public void SetCustomMode_NeedsCorrection(ISch_Component component)
        {
            SetCustomModeInternal(component, true);
        }

        private void SetCustomModeInternal(ISch_Component component, bool needsCorrection)
        {
            // Anything that is not an ISchComponent is ignored, and the port stays unchanged.
            if (!(component is ISchComponent schComponent))
            {
                return;
            }

            var nameParameter = schComponent.GetState_ParameterByName("Name");
            // The component's name label is used only when its Name parameter exists and is
            // visible; otherwise no text is copied to the port.
            var nameLabel = nameParameter == null || nameParameter.GetState_IsHidden() ? null : nameParameter.GetSchDataObject() as ISchDataLabel;
            var componentLocation = component.GetState_Location();
            var componentNameLocation = nameLabel?.GetLocation();
            var componentDataObject = schComponent.GetSchDataObject() as ISchDataComponent;
            // The component's definition is fetched from, or created in, the owning document;
            // without one the port is left unchanged.
            var objectDefinition = (GetDocument().GetSchDataObject() as SchDataDocument)?.GetOrCreateObjectDefinition(componentDataObject, false, needsCorrection);

            if (objectDefinition == null)
            {
                return;
            }
            
            ApplyObjectDefinition(objectDefinition, nameLabel, GetComponentNameAlign(componentLocation, componentNameLocation), needsCorrection);
        }

        private void ApplyObjectDefinition(ISchDataObjectDefinition objectDefinition, ISchDataLabel? text, THorizontalAlign alignment, bool needsCorrection)
        {
            var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            // Begin and end modify messages bracket the whole change, and the finally block sends
            // the end message even when an exception occurs.
            robotManager?.SendMessage(this, IntPtr.Zero, (ushort) SchEventId.SCH_EV_BEGINMODIFY, IntPtr.Zero);
            
            try
            {
                // Clear object data
                ClearCustomModeData();

                // Copy object definition data
                DataObject.ObjectDefinitionId = objectDefinition.DefinitionId;
                // Old definition children are removed first, then the definition's primitives are
                // copied in unrotated, and the cache is cleared so the bounds come from the new
                // children.
                objectDefinition.CopyToObject(this, TRotationBy90.eRotate0);
                customBoundingRect = null;
                if (needsCorrection)
                {
                    // With correction, a horizontal port's primitives are shifted to start at its
                    // location, and the same shift is written into the definition so later copies
                    // start aligned.
                    var dx = CorrectObjectDefinitionPosition(GetOrientation());
                    if (dx != 0)
                    {
                        // Moving primitives in object definition for aligning them to port left edge.
                        RememberCorrection(objectDefinition, dx);
                    }
                }
                
                // Update bounding box
                CalculateCustomBoundingRectangle();

                // Without a label only the geometry changes; name, font, colour and alignment are
                // kept.
                if (text == null)
                {
                    return;
                }
                
                // Each setter invalidates the text rectangle only on a real change.
                SetState_Text(text.GetText());
                SetState_FontId(text.GetFontID());
                SetState_TextColor(text.GetColor());
                SetState_Alignment(alignment);
            }
            finally
            {
                // The cache is cleared again after the edits, so the next bounds request measures
                // the final state.
                customBoundingRect = null;
                GraphicallyInvalidate();
                robotManager?.SendMessage(this, IntPtr.Zero, (ushort) SchEventId.SCH_EV_ENDMODIFY, IntPtr.Zero);
            }
        }

        private int CorrectObjectDefinitionPosition(TRotationBy90 orientation)
        {
            // Vertical orientations are never shifted, and 0 is returned.
            var isVertical = orientation == TRotationBy90.eRotate90 || orientation == TRotationBy90.eRotate270;
            if (isVertical)
            {
                return 0;
            }

            var minX = int.MaxValue;

            var iterator = new SchIterator(DataObject);

            // Only children flagged ignore-on-save, which are the copied definition primitives,
            // are measured; lines and rectangles count with both their location and their corner.
            foreach (var child in iterator.Where(c => c.DataObject.GetIgnoreOnSave()))
            {
                if (child is ISchLine line)
                {
                    minX = Math.Min(Math.Min(minX, line.GetState_Location().X), line.GetState_Corner().X);
                }
                else if (child is IRectangle rectangle)
                {
                    minX = Math.Min(Math.Min(minX, rectangle.GetState_Location().X), rectangle.GetState_Corner().X);
                }
            }

            var componentLocation = GetState_Location();
            // The shift moves the leftmost primitive to the port location. Example: location X
            // 1000 and leftmost X 400 give a shift of 600.
            var dx = componentLocation.X - minX;
            // When the primitives already start at the location but their bounds reach at most
            // 100000 past it, the shift is the port width.
            if (dx == 0 && CalculateCustomBoundingRectangle().Right - componentLocation.X <= 100000)
            {
                dx = GetState_Width();
            }

            if (dx == 0)
            {
                return 0;
            }

            foreach (var child in iterator.Where(c => c.DataObject.GetIgnoreOnSave()).OfType<IGraphicalObject>())
            {
                child.MoveByXY(dx, 0);
            }
            return dx;
        }

        private THorizontalAlign GetComponentNameAlign(TLocation componentLocation, TLocation? componentNameLocation)
        {
            bool isLeft;

            if (!IsVertical())
            {
                // A missing name location makes the lifted comparison false, which gives right
                // alignment. Otherwise a name before the component along the port's axis gives
                // left alignment.
                isLeft = componentNameLocation?.X < componentLocation.X;
            }
            else
            {
                isLeft = componentNameLocation?.Y < componentLocation.Y;
            }

            return isLeft ? THorizontalAlign.eLeftAlign : THorizontalAlign.eRightAlign;
        }

        private void RememberCorrection(ISchDataObjectDefinition objectDefinition, int dx)
        {
            // Every graphical item of the definition is shifted by the same amount applied to the
            // port's copies.
            for (int i = 0; i < objectDefinition.Count(); i++)
            {
                if (objectDefinition.GetAt(i) is ISchDataGraphicalObject graphicalObject)
                {
                    graphicalObject.MoveByXY(dx, 0);
                }
            }
        }
        
        protected void ClearCustomModeData()
        {
            // The definition id is cleared and every ignore-on-save child is removed, which leaves
            // the port in standard style.
            DataObject.ObjectDefinitionId = null;
            // Clear container
            foreach (var child in new SchIterator(DataObject).Where(c => c.DataObject.GetIgnoreOnSave()))
            {
                RemoveContainedObject(child);
            }
        }

        #endregion

        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);
            // Only custom-style ports read from the old file format are rebuilt from their object
            // definition; all other imports keep the base handling.
            if (schDataEvent.GetVersion() != TFileFormatVersion.eOldFormat || !GetState_IsCustomStyle())
            {
                return;
            }

            if ((GetDocument().GetSchDataObject() as ISchDataDocument)?.GetObjectDefinition(DataObject.ObjectDefinitionId) is {} objectDefinition)
            {
                // Correction applies only when IsSheetOlderThan(12) is true. No label is passed,
                // so the port's text properties stay as imported and the alignment argument is not
                // used.
                var needsCorrection = GetDocument().IsSheetOlderThan(12);
                ApplyObjectDefinition(objectDefinition, null, THorizontalAlign.eHorizontalCentreAlign, needsCorrection);
            }
        }
    }
}
