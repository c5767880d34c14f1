/*
 * A schematic power port built on a label, which draws either a built-in style symbol or, when an
 * object definition id is set, a custom symbol made of child objects copied from that definition.
 * For built-in styles, CalculateBoundingRectangle sizes the symbol from fixed per-style
 * dimensions. For custom styles, CalculateCustomBoundingRectangle measures the children once and
 * caches the result in customBoundingRect until InvalidateTextRect or ApplyObjectDefinition clears
 * it. Both paths place the optional net name beside the symbol through CalculateTextRect and store
 * it in TextRect. Custom mode is entered through SetCustomMode, and changing the style or applying
 * another definition first removes children flagged to be ignored on save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using RT_SchDataModel;
using SCHInterfaces;
using Rt_Schematic;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    /// <summary>
    /// Power port label whose own settings live in the SchDataPower exposed by DataObject; most
    /// GetState_ and SetState_ members here just forward to it.
    /// </summary>
    public class SchPowerObject : SchLabel, ISch_PowerObject, ISch_Label, ISch_GraphicalObject, SCHInterfaces.ISchPowerObject, SCHInterfaces.ILabel, SCHInterfaces.IGraphicalObject, ISch_BasicContainer, SCHInterfaces.IBasicContainer, ISch_CustomConnector, ISchematicCustomTextRectObject
    {
        private const int TextXOffset = 200000;

        /// <summary>
        /// Cached bounds of the visible children in custom style; null means the next
        /// CalculateCustomBoundingRectangle measures them again. It is carried over to copies by
        /// CopyFieldsTo.
        /// </summary>
        private TCoordRect? customBoundingRect;

        public SchDataPower DataObject => base.GetDataObject() as SchDataPower;

        public TCoordRect TextRect { get; private set; }

        /// <summary>
        /// Returned by HasOwnBoundingRectangle. It is false only while the children's bounds are
        /// being measured, and the finally block restores it to true even if that measurement
        /// throws.
        /// </summary>
        private bool hasOwnBoundingRectangle = true;

        protected SchPowerObject(SchDataPower dataObject)
            : base(dataObject)
        {
        }

        /// <summary>
        /// Objects are made here rather than through the protected constructor, so Init always runs
        /// before the object is handed out.
        /// </summary>
        public new static SchPowerObject Create(SchDataPower dataObject)
        {
            SchPowerObject schPowerObject = new SchPowerObject(dataObject);
            schPowerObject.Init();
            return schPowerObject;
        }

        /// <summary>
        /// An argument that is not a SchDataPower is passed on as null.
        /// </summary>
        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as SchDataPower);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.ePowerObject;
        }

        /// <summary>
        /// Copies the cached custom bounds and the last text rectangle, so a copy needs no
        /// recalculation until one of them is invalidated.
        /// </summary>
        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            base.CopyFieldsTo(container);
            if (container is SchPowerObject schPowerObject)
            {
                schPowerObject.customBoundingRect = customBoundingRect;
                schPowerObject.TextRect = TextRect;
            }
        }

        /// <summary>
        /// When the defaults are not taken from the data object, the text resets to "VCC" and both
        /// cached rectangles are dropped. With byDataObject true, the data object's values stay as
        /// they are.
        /// </summary>
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            if (!byDataObject)
            {
                SetState_Text("VCC");
                hasOwnBoundingRectangle = true;
                customBoundingRect = null;
                TextRect = default(TCoordRect);
            }
        }

        /// <summary>
        /// The result is true if the base or either the Style or ShowNetName parameter applied a
        /// change. Whenever the "Repeat" check succeeds, the result becomes false no matter what
        /// was applied.
        /// </summary>
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            bool result = base.SetFromParameters(parameters);
            result |= ParameterUtils.Process(parameters, "Style", delegate(int v)
            {
                // The parameter's integer is cast straight to the style enum and set on the data
                // object, without going through SetState_Style, so custom mode data is not cleared
                // on this path.
                DataObject.SetStyle((TPowerObjectStyle)v);
            });
            result |= ParameterUtils.Process(parameters, "ShowNetName", SetState_ShowNetName, GetState_ShowNetName);
            if (ParameterUtils.Process(parameters, "Repeat"))
            {
                result = false;
            }
            return result;
        }

        protected override bool CanHyperlink()
        {
            return false;
        }

        public void SetState_IsCrossSheetConnector(bool b)
        {
            DataObject.SetIsCrossSheetConnector(b);
        }

        /// <summary>
        /// Clearing custom data first drops the definition id and the generated children, so the
        /// object falls back to the built-in symbol of the new style.
        /// </summary>
        public void SetState_Style(TPowerObjectStyle style)
        {
            ClearCustomModeData();
            DataObject.SetStyle(style);
        }

        public bool GetState_IsCrossSheetConnector()
        {
            return DataObject.GetIsCrossSheetConnector();
        }

        public TPowerObjectStyle GetState_Style()
        {
            return DataObject.GetStyle();
        }

        public void SetState_ShowNetName(bool value)
        {
            DataObject.SetShowNetName(value);
        }

        public bool GetState_ShowNetName()
        {
            return DataObject.GetShowNetName();
        }

        /// <summary>
        /// After the base mirror, orientations 0 and 180 swap with each other, while 90 and 270
        /// stay as they are. Any other value throws.
        /// </summary>
        public override void Mirror(TLocation axisLocation)
        {
            base.Mirror(axisLocation);
            switch (GetState_Orientation())
            {
                case TRotationBy90.eRotate0:
                    SetState_Orientation(TRotationBy90.eRotate180);
                    break;
                case TRotationBy90.eRotate180:
                    SetState_Orientation(TRotationBy90.eRotate0);
                    break;
                case TRotationBy90.eRotate90:
                case TRotationBy90.eRotate270:
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for power port orientation: {GetState_Orientation()}");
            }
        }

        /// <summary>
        /// Case-insensitive check: only strings that also parse as a bus string are shortened, and
        /// all other names are returned unchanged.
        /// </summary>
        public override string GetState_DisplayString()
        {
            string displayString = base.GetState_DisplayString();
            // The GND check runs first. Once displayString is "GND", the VCCBUS test cannot match, so a bus
            // string containing both becomes GND.
            if (displayString.Contains("GNDBUS", StringComparison.OrdinalIgnoreCase) && EDP.Utils.IsBusString(displayString, out int _))
            {
                displayString = "GND";
            }
            if (displayString.Contains("VCCBUS", StringComparison.OrdinalIgnoreCase) && EDP.Utils.IsBusString(displayString, out int _))
            {
                displayString = "VCC";
            }
            return displayString;
        }

        /// <summary>
        /// A font id of 0 means none is set. In that case orientations 0 and 180 take the default
        /// vertical system font and 90 and 270 the default horizontal one.
        /// </summary>
        public override int GetState_DisplayFontId()
        {
            int fontId = base.GetState_DisplayFontId();
            if (fontId == 0)
            {
                fontId = (GetState_Orientation().OneOf(TRotationBy90.eRotate0, TRotationBy90.eRotate180) ? SchDataFontManager.Instance.GetDefaultVerticalSysFontId() : SchDataFontManager.Instance.GetDefaultHorizontalSysFontId());
            }
            return fontId;
        }

        public override bool CanDragWires()
        {
            return true;
        }

        public override bool HasOwnBoundingRectangle()
        {
            return hasOwnBoundingRectangle;
        }

        /// <summary>
        /// Custom styles are bounded by their children plus the net name text. Built-in styles use
        /// the base calculation.
        /// </summary>
        public override TCoordRect GetState_OwnBoundingRectangle()
        {
            if (!GetState_IsCustomStyle())
            {
                return base.GetState_OwnBoundingRectangle();
            }
            return CalculateCustomBoundingRectangle();
        }

        /// <summary>
        /// The cache is cleared and refilled at once, even for built-in styles, so TextRect is up
        /// to date before the base invalidation runs.
        /// </summary>
        public override void InvalidateTextRect()
        {
            customBoundingRect = null;
            CalculateCustomBoundingRectangle();
            base.InvalidateTextRect();
        }

        /// <summary>
        /// Children are measured only when the cache is empty. When the net name is shown, the
        /// result is the rectangle enclosing both the children's bounds and a text rectangle placed
        /// beyond their width; otherwise it is just the children's bounds.
        /// </summary>
        protected TCoordRect CalculateCustomBoundingRectangle()
        {
            if (!customBoundingRect.HasValue)
            {
                hasOwnBoundingRectangle = false;
                try
                {
                    customBoundingRect = new BrVisibleChildrenNoParameter(this).Calculate();
                }
                finally
                {
                    hasOwnBoundingRectangle = true;
                }
            }
            if (CalculateTextRect(customBoundingRect.Value.Width(), out var textRect))
            {
                TextRect = textRect;
                return GeometryUtils.EnclosingRectangle(TextRect, customBoundingRect.Value);
            }
            return customBoundingRect.Value;
        }

        /// <summary>
        /// Returns false, with an all-zero textRect, when the net name is hidden. Otherwise the
        /// string's size is measured at the location and the rectangle is placed past the symbol of
        /// length width along the orientation. Example at eRotate0: loc (0,0), width 1000000, text
        /// 500000 wide and 300000 high gives Left 1200000, Right 1900000, Top 150000, Bottom
        /// -150000.
        /// </summary>
        private bool CalculateTextRect(int width, out TCoordRect textRect)
        {
            textRect = default(TCoordRect);
            if (DataObject.GetShowNetName())
            {
                TLocation loc = GetState_Location();
                textRect = IoCProvider.Resolve<IStringSizeCalculator>().GetStringBounds(loc, GetState_DisplayString(), GetState_DisplayFontId());
                TRotationBy90 orientation = GetState_Orientation();
                // The string bounds give the width (textWidth) and height (textHeight, Top above Bottom). Only
                // these sizes are kept, and the rectangle is placed again relative to the
                // location.
                int textWidth = textRect.Right - textRect.Left;
                // The halving below uses integer division, so an odd height loses one unit; for
                // example, 301 gives 150 above and 150 below.
                int textHeight = textRect.Top - textRect.Bottom;
                switch (orientation)
                {
                    case TRotationBy90.eRotate0:
                        // At 0 the text sits to the right with a 200000 gap and the same amount
                        // added to its width. At 180 this is mirrored to the left, and at 90 and
                        // 270 the text is centred above or below the symbol.
                        textRect.Left = loc.X + width + 200000;
                        textRect.Right = textRect.Left + textWidth + 200000;
                        textRect.Top = loc.Y + textHeight / 2;
                        textRect.Bottom = loc.Y - textHeight / 2;
                        break;
                    case TRotationBy90.eRotate90:
                        textRect.Left = loc.X - textWidth / 2;
                        textRect.Right = loc.X + textWidth / 2;
                        textRect.Top = loc.Y + width + textHeight;
                        textRect.Bottom = loc.Y + width;
                        break;
                    case TRotationBy90.eRotate180:
                        textRect.Right = loc.X - width - 200000;
                        textRect.Left = textRect.Right - textWidth - 200000;
                        textRect.Top = loc.Y + textHeight / 2;
                        textRect.Bottom = loc.Y - textHeight / 2;
                        break;
                    case TRotationBy90.eRotate270:
                        textRect.Left = loc.X - textWidth / 2;
                        textRect.Right = loc.X + textWidth / 2;
                        textRect.Top = loc.Y - width;
                        textRect.Bottom = loc.Y - width - textHeight;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException($"Unhandled value for power object orientation: {orientation}");
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The symbol runs powerGrafDimX from the location in the orientation's direction and
        /// powerGrafDimY to each side of it. Example: ePowerBar at eRotate90 with location (0,0)
        /// gives Left -500000, Right 500000, Bottom 0, Top 1000000.
        /// </summary>
        protected override TCoordRect CalculateBoundingRectangle()
        {
            TLocation location = GetState_Location();
            TRotationBy90 orientation = GetState_Orientation();
            int powerGrafDimX = GetPowerGrafDimX();
            int powerGrafDimY = GetPowerGrafDimY();
            // TextRect is only replaced when the net name is shown. If it is hidden, the property
            // keeps its previous value, while the local textRect stays all-zero.
            if (CalculateTextRect(powerGrafDimX, out var textRect))
            {
                TextRect = textRect;
            }
            TCoordRect result;
            switch (orientation)
            {
                case TRotationBy90.eRotate0:
                    result = new TCoordRect
                    {
                        Left = location.X,
                        Bottom = location.Y - powerGrafDimY,
                        Right = location.X + powerGrafDimX,
                        Top = location.Y + powerGrafDimY
                    };
                    break;
                case TRotationBy90.eRotate90:
                    result = new TCoordRect
                    {
                        Left = location.X - powerGrafDimY,
                        Bottom = location.Y,
                        Right = location.X + powerGrafDimY,
                        Top = location.Y + powerGrafDimX
                    };
                    break;
                case TRotationBy90.eRotate180:
                    result = new TCoordRect
                    {
                        Left = location.X - powerGrafDimX,
                        Bottom = location.Y - powerGrafDimY,
                        Right = location.X,
                        Top = location.Y + powerGrafDimY
                    };
                    break;
                case TRotationBy90.eRotate270:
                    result = new TCoordRect
                    {
                        Left = location.X - powerGrafDimY,
                        Bottom = location.Y - powerGrafDimX,
                        Right = location.X + powerGrafDimY,
                        Top = location.Y
                    };
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for power object orientation: {orientation}");
            }
            // An all-zero or zero-width text rectangle counts as a line, so a hidden net name does
            // not enlarge the result.
            if (!RectIsALine(textRect))
            {
                result = GeometryUtils.EnclosingRectangle(textRect, result);
            }
            return result;
        }

        /// <summary>
        /// Only files of the prior-152 format that use a custom style get their definition applied
        /// again from the document by id. If no definition with that id exists, the object stays as
        /// it was imported.
        /// </summary>
        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);
            if (schDataEvent.GetVersion() == TFileFormatVersion.ePrior152 && GetState_IsCustomStyle() && GetDocument().GetSchDataObject() is ISchDataDocument schDataDocument)
            {
                ISchDataObjectDefinition objectDefinition = schDataDocument.GetObjectDefinition(DataObject.ObjectDefinitionId);
                if (objectDefinition != null)
                {
                    ApplyObjectDefinition(objectDefinition);
                }
            }
        }

        /// <summary>
        /// True when the rectangle has zero width or zero height.
        /// </summary>
        private bool RectIsALine(TCoordRect rect)
        {
            if (rect.Left != rect.Right)
            {
                return rect.Top == rect.Bottom;
            }
            return true;
        }

        /// <summary>
        /// Symbol length along the orientation direction, per style, in the same units as the
        /// location. Styles not listed give 10.
        /// </summary>
        private int GetPowerGrafDimX()
        {
            return DataObject.GetStyle() switch
            {
                TPowerObjectStyle.ePowerCircle => 1000000,
                TPowerObjectStyle.ePowerArrow => 1000000,
                TPowerObjectStyle.ePowerBar => 1000000,
                TPowerObjectStyle.ePowerWave => 1000000,
                TPowerObjectStyle.ePowerGndPower => 2000000,
                TPowerObjectStyle.ePowerGndSignal => 2000000,
                TPowerObjectStyle.ePowerGndEarth => 2000000,
                TPowerObjectStyle.eGOSTPowerArrow => 1000000,
                TPowerObjectStyle.eGOSTPowerGndPower => 2600000,
                TPowerObjectStyle.eGOSTPowerGndEarth => 3000000,
                TPowerObjectStyle.eGOSTPowerBar => 2000000,
                _ => 10,
            };
        }

        /// <summary>
        /// Distance the symbol extends to each side across the orientation direction, so the total
        /// cross size is twice this value. Styles not listed give 10.
        /// </summary>
        private int GetPowerGrafDimY()
        {
            return DataObject.GetStyle() switch
            {
                TPowerObjectStyle.ePowerCircle => 300000,
                TPowerObjectStyle.ePowerArrow => 300000,
                TPowerObjectStyle.ePowerBar => 500000,
                TPowerObjectStyle.ePowerWave => 400000,
                TPowerObjectStyle.ePowerGndPower => 1000000,
                TPowerObjectStyle.ePowerGndSignal => 1000000,
                TPowerObjectStyle.ePowerGndEarth => 1500000,
                TPowerObjectStyle.eGOSTPowerArrow => 300000,
                TPowerObjectStyle.eGOSTPowerGndPower => 1600000,
                TPowerObjectStyle.eGOSTPowerGndEarth => 1600000,
                TPowerObjectStyle.eGOSTPowerBar => 1600000,
                _ => 10,
            };
        }

        /// <summary>
        /// Does nothing, so string increment operations leave a power object's text unchanged.
        /// </summary>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
        }

        /// <summary>
        /// A null or empty id switches the object out of custom style, as GetState_IsCustomStyle
        /// shows.
        /// </summary>
        protected virtual void SetObjectDefinitionId(string value)
        {
            DataObject.ObjectDefinitionId = value;
        }

        public void SetCustomMode(ISch_Component component)
        {
            SetCustomModeInternal(component, needsCorrection: false);
        }

        /// <summary>
        /// Same as SetCustomMode except that needsCorrection is passed as true to
        /// GetOrCreateObjectDefinition.
        /// </summary>
        public void SetCustomMode_NeedsCorrection(ISch_Component component)
        {
            SetCustomModeInternal(component, needsCorrection: true);
        }

        /// <summary>
        /// Returns without change when the component is not an ISchComponent, when the document
        /// data is not a SchDataDocument, or when no definition is obtained.
        /// </summary>
        private void SetCustomModeInternal(ISch_Component component, bool needsCorrection)
        {
            if (!(component is SCHInterfaces.ISchComponent schComponent) || !(GetDocument().GetSchDataObject() is SchDataDocument schDataDocument))
            {
                return;
            }
            ISchDataObjectDefinition schDataObjectDefinition = schDataDocument.GetOrCreateObjectDefinition(schComponent.GetSchDataObject() as ISchDataComponent, true, needsCorrection);
            if (schDataObjectDefinition != null)
            {
                ApplyObjectDefinition(schDataObjectDefinition);
            }
        }

        /// <summary>
        /// Messages are sent to the optional robot manager before and after the change. The second
        /// message and the redraw run in finally, so they happen even if copying throws.
        /// </summary>
        protected virtual void ApplyObjectDefinition(ISchDataObjectDefinition objectDefinition)
        {
            IRobotManager robotManager = IoCProvider.ResolveOptional<IRobotManager>();
            robotManager?.SendMessage(this, IntPtr.Zero, 2, IntPtr.Zero);
            try
            {
                // Old generated children are removed first, so a new definition's objects do not
                // pile up on top of the previous ones.
                ClearCustomModeData();
                objectDefinition.CopyToObject(this, GetState_Orientation());
                SetObjectDefinitionId(objectDefinition.DefinitionId);
                // The cache is dropped so the bounds are measured again from the newly copied
                // children.
                customBoundingRect = null;
                CalculateCustomBoundingRectangle();
            }
            finally
            {
                GraphicallyInvalidate();
                robotManager?.SendMessage(this, IntPtr.Zero, 3, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Drops the definition id and removes the first-level children whose data is flagged to be
        /// ignored on save, which returns the object to its built-in style.
        /// </summary>
        protected void ClearCustomModeData()
        {
            SetObjectDefinitionId(null);
            foreach (SchBasicContainer item in from SchBasicContainer c in new SchIterator(DataObject, TLookupDepth.eLookupFirstLevel)
                                              where ((SchContainedObject)c).DataObject.GetIgnoreOnSave()
                                              select c)
            {
                RemoveContainedObject(item);
            }
        }

        /// <summary>
        /// In custom style the requested absolute orientation is turned into a rotation relative to
        /// the data object's current orientation, mirrored when the object is mirrored, and applied
        /// about the object's location. Built-in styles just set the value.
        /// </summary>
        public override void SetState_Orientation(TRotationBy90 value)
        {
            if (GetState_IsCustomStyle())
            {
                TRotationBy90 rotation = value.RotateRight(DataObject.GetOrientation());
                TRotationBy90 appliedRotation = (DataObject.GetIsMirrored() ? rotation.Mirror() : rotation);
                RotateBy90(GetState_Location(), appliedRotation);
            }
            else
            {
                base.SetState_Orientation(value);
            }
        }

        /// <summary>
        /// In custom style each first-level spatial child is rotated about the same center before
        /// the object itself is rotated by the base.
        /// </summary>
        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            if (GetState_IsCustomStyle())
            {
                foreach (SCHInterfaces.IGraphicalObject item in SchIterator.GetObjects<SCHInterfaces.IGraphicalObject>(DataObject, TLookupDepth.eLookupFirstLevel, RtSchematicExt.SpatialObjectsSet))
                {
                    item.RotateBy90(centerLocation, rotateBy);
                }
            }
            base.RotateBy90(centerLocation, rotateBy);
        }

        /// <summary>
        /// Custom style holds exactly when a non-empty object definition id is stored.
        /// </summary>
        public bool GetState_IsCustomStyle()
        {
            return !string.IsNullOrEmpty(DataObject.ObjectDefinitionId);
        }
    }
}
