/*
 * Implements a harness layout label that acts as a library-linked component with its own
 * designator and comment. Designator and comment are child field objects reused from the data
 * object or created once. Their positions follow the label's text bounds whenever the label is
 * resized, defaulted or imported from an old file. Parameter handling, designator reset and
 * supplier search keywords are delegated to helper implementations built around this instance.
 * Library link state lives on the data object. A user import records the design item ID beforehand
 * and pulls library data afterwards if that ID changed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using rt_basic;
using Melnotro.Sch.Base;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.Events.Interfaces;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Basic;
using RT_Component.Engine.Interfaces;
using RT_ComponentSearch;
using RT_Library;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public partial class SchHarnessLayoutLabel : SchLabel, ISch_HarnessLayoutLabel, ISchHarnessLayoutLabel, ISch_ParametrizedGroup, IParametrizedGroup, IDesignatorOwner, ISch_HarnessDesignatorAndCommentOwner, ISchLibraryComponent, ISch_LibraryComponent, ISupplierLinksOwner
    {

        /// <summary>
        /// Built in the constructor and never replaced. GetFieldObjects reports it along with the
        /// comment, so both take part in field-object processing.
        /// </summary>
        private readonly SchDesignator designator;
        private readonly SchParameter comment;

        /// <summary>
        /// Read again through GetDataObject on every access. It is null if the stored data object
        /// is of another type.
        /// </summary>
        public SchDataHarnessLayoutLabel? DataObject => GetDataObject() as SchDataHarnessLayoutLabel;

        private readonly DesignatorOwnerImplementation designatorOwnerImplementation;
        private readonly ParametrizedGroupImplementation parametrizedImplementation;
        private readonly SupplierLinksKeywordsImplementation supplierLinksKeywordsImplementation;

        /// <summary>
        /// Written by PreProcess_Import_FromUser and read by PostProcess_Import_FromUser, so those
        /// two calls must come in that order.
        /// </summary>
        private string saveDesignItemId = string.Empty;

        protected SchHarnessLayoutLabel(SchDataHarnessLayoutLabel dataObject) : base(dataObject)
        {
            // Reuses the wrapper that already owns the data designator if there is one. Otherwise
            // it creates one, and the explicit cast then requires a SchDataDesignator. The comment
            // follows the same rule with SchDataParameter.
            designator = (DataObject.GetDesignator().GetOwner() as SchDesignator) ?? SchDesignator.Create((SchDataDesignator)DataObject.GetDesignator());
            comment = (DataObject.GetComment().GetOwner() as SchParameter) ?? SchParameter.Create((SchDataParameter)DataObject.GetComment());
            // The helpers receive this instance after the designator and comment exist.
            designatorOwnerImplementation = new DesignatorOwnerImplementation(this);
            parametrizedImplementation = new ParametrizedGroupImplementation(this);
            supplierLinksKeywordsImplementation = new SupplierLinksKeywordsImplementation(this);
        }

        public static SchHarnessLayoutLabel Create(SchDataHarnessLayoutLabel dataObject)
        {
            SchHarnessLayoutLabel ret = new(dataObject);
            ret.Init();
            return ret;
        }

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            bool result = base.SetFromParameters(parameters);
            // `|=` makes the result true if either the base or the ComponentKind entry applied.
            // The value is read as an int and cast to the enum.
            result |= parameters.Process("ComponentKind", (int v) => DataObject.SetComponentKind((TComponentKind)v));
            return result;
        }

        protected override SchBasicContainer CreateInstance(object dataObject) => Create(dataObject as SchDataHarnessLayoutLabel);

        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);
            // When defaults come from the data object, the existing text, designator and comment
            // are left as they are.
            if (!byDataObject)
            {
                // Label
                SetState_Text(SchDataHarnessLayoutLabel.DefaultText);
                // Designator
                designator.SetState_Default(unit);
                designator.SetState_Text(SchDataHarnessLayoutLabel.DefaultDesignator);
                // Comment
                comment.SetState_Default(unit);
                comment.SetState_Name("Comment");
                // Owners are assigned before the reset, which then places the designator and
                // comment against the label's own text bounds.
                SetOwnerContainerForFieldObjects();
                ResetDesignatorAndCommentPosition();
            }
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessLayoutComponent;
        }

        public void SetState_DesignatorLocked(bool value)
        {
            DataObject.DesignatorLocked = value;
        }

        public string SuggestedSearchKeywords()
        {
            // Parameter names are matched case-insensitively: "Comment" maps to the comment's
            // display string and "Name" maps to the library reference. Any other name yields null.
            return supplierLinksKeywordsImplementation.SuggestSearchKeywords(parameterName =>
            {
                if (parameterName.EqualsIgnoreCase("Comment"))
                {
                    return GetState_Comment()?.GetState_DisplayString();
                }
                
                if (parameterName.EqualsIgnoreCase("Name"))
                {
                    return GetState_LibReference();
                }
                
                return null;
            });
        }
        
        /// <summary>
        /// A harness layout label always reports that it is not in a library.
        /// </summary>
        public bool InLibrary()
        {
            return false;
        }

        public string GetState_LibReference()
        {
            return DataObject.GetLibReference();
        }
        
        public ISch_Designator GetState_SchDesignator()
        {
            return designator;
        }

        public IDesignator GetState_Designator()
        {
            return designator;
        }

        public ISch_Parameter GetState_SchComment()
        {
            return comment;
        }

        public ISchParameter GetState_Comment()
        {
            return comment;
        }

        public uint GetState_TextColor()
        {
            return DataObject.TextColor;
        }

        public THorizontalAlign GetState_Alignment()
        {
            return DataObject.Alignment;
        }
        
        /// <summary>
        /// The designator text serves as the identifier, so the popup's first line shows it after
        /// the object kind name.
        /// </summary>
        public override string GetState_IdentifierString()
        {
            return designator.GetState_Text();
        }

        public override string GetState_PopupString()
        {
            StringBuilder sb = new();
            sb.AppendLine($"{Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()]} {GetState_IdentifierString()}");
            sb.AppendLine(GetState_Text());
            if (GetState_CompilationMasked())
            {
                sb.AppendLine("Removed by Compilation Mask");
            }

            // The error line appears only when there is an error kind, error display is enabled
            // and the error string is non-empty.
            if (GetState_ErrorKind() != TErrorKind.eError_NoError && GetState_DisplayError() && GetState_ErrorString().Length != 0)
            {
                sb.AppendLine(GetState_ErrorString());
            }

            return sb.ToString();
        }

        public override string GetState_DisplayString()
        {
            string ret = base.GetState_DisplayString();
            // Truncation applies only in first-line mode and only at a "\r\n" pair, so text split
            // by a bare "\n" is returned whole. For example, "AB\r\nCD" becomes "AB...", and text
            // that starts with "\r\n" becomes "...".
            if (DataObject.ShowOnlyFirstLine == false)
            {
                return ret;
            }

            int newlineIndex = ret.IndexOf("\r\n", StringComparison.Ordinal);
            if (newlineIndex == -1)
            {
                return ret;
            }
            if (newlineIndex == 0)
            {
                return "...";
            }
            return ret[..newlineIndex] + "...";
        }

        public bool GetState_ShowOnlyFirstLine()
        {
            return DataObject.ShowOnlyFirstLine;
        }

        public TCoordRect FullOwnBoundingRectangle()
        {
            return CalculateBoundingRectangle();
        }
        
        public void ResetDesignator()
        {
            designatorOwnerImplementation.ResetDesignator(designator);
        }

        public bool GetState_DesignatorLocked()
        {
            return DataObject.DesignatorLocked;
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            base.GetFieldObjects(list);

            list.Add(designator);
            list.Add(comment);
        }

        public override void SetState_xSizeySize()
        {
            // The old height is captured before the resize, so the comment can be shifted by the
            // change in height.
            int oldYSize = GetState_YSize();

            // The size comes from the measured display string, not the raw text, so first-line
            // mode affects it. AbsSafe keeps both dimensions non-negative.
            TCoordRect rect = IoCProvider.Resolve<IStringSizeCalculator>()
                .GetStringBounds(GetState_Location(), GetState_DisplayString(), GetState_FontId());

            SetState_XSize(MathHelper.AbsSafe(rect.Width()));
            SetState_YSize(MathHelper.AbsSafe(rect.Height()));

            designator.SetState_xSizeySize();
            comment.SetState_xSizeySize();

            // dy is the old height minus the new one. For example, shrinking from 300 to 200 gives
            // dy = 100.
            FixCommentPositionIfNeeded(oldYSize - GetState_YSize());
        }

        private void FixCommentPositionIfNeeded(int dy)
        {
            if (dy == 0)
            {
                return;
            }

            // The bounds cover the label's text only: parameters, the designator and hidden
            // objects are excluded.
            TCoordRect textBounds = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(TObjectId.eParameter, TObjectId.eDesignator)).Calculate();

            // The comment's upper edge is its location Y plus its height. If the comment overlaps
            // the text band vertically, it is moved so that this edge meets the text bottom.
            if (comment.GetState_Location().Y + comment.GetState_YSize() > textBounds.Bottom &&
                comment.GetState_Location().Y < textBounds.Top)
            {
                comment.MoveToXY(comment.GetState_Location().X, textBounds.Bottom - comment.GetState_YSize());
                return;
            }

            // A comment that sat flush under the old text bottom (Bottom - dy) follows the new
            // bottom. For example, with Bottom 800, dy 100 and height 50, a comment at 650 was
            // flush with 700 and moves to 750. Comments elsewhere stay put.
            if (comment.GetState_Location().Y == textBounds.Bottom - dy - comment.GetState_YSize())
            {
                comment.MoveByXY(0, dy);
            }
        }

        /// <summary>
        /// A font change re-measures the label, which may also move the comment.
        /// </summary>
        public override void SetState_FontId(int value)
        {
            base.SetState_FontId(value);
            SetState_xSizeySize();
        }

        public void SetState_ComponentKind(TComponentKind value)
        {
            DataObject.SetComponentKind(value);
        }

        public TComponentKind GetState_ComponentKind()
        {
            return DataObject.GetComponentKind();
        }

        public void SetState_TextColor(uint value)
        {
            DataObject.TextColor = value;
        }

        public void SetState_Alignment(THorizontalAlign value)
        {
            DataObject.Alignment = value;
        }
        
        public void SetState_ShowOnlyFirstLine(bool value)
        {
            DataObject.ShowOnlyFirstLine = value;
        }

        public void ResetDesignatorAndCommentPosition()
        {
            // Nothing happens unless at least one of the two is auto-positioned. Each one is then
            // placed independently.
            if (!(designator.GetState_Autoposition() || comment.GetState_Autoposition()))
            {
                return;
            }

            TCoordRect bb = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(TObjectId.eParameter, TObjectId.eDesignator)).Calculate();
            if (designator.GetState_Autoposition())
            {

                // The designator is anchored at the top-left corner of the text bounds. Its
                // orientation resets to 0, and the font is updated to match.
                designator.MoveToXY(bb.Left, bb.Top);
                designator.SetState_Orientation(TRotationBy90.eRotate0);
                designator.UpDateFontFromOrientation();
            }

            if (comment.GetState_Autoposition())
            {
                // The comment is placed so that its upper edge meets the text bottom, which puts
                // it directly below the text.
                comment.MoveToXY(bb.Left, bb.Bottom - comment.GetState_YSize());
                comment.SetState_Orientation(TRotationBy90.eRotate0);
                comment.UpDateFontFromOrientation();
            }
        }

        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            // A null increment string is treated as empty. Only the designator text is
            // incremented, not the label text.
            incStringA ??= string.Empty;
            string text = designator.GetState_Text();
            RtUtilEx.GeneralStringInc(ref text, incStringA, removeLeadingZero);
            designator.SetState_Text(text);
            InvalidateTextRect();
        }

        public override void MoveByXY(int x, int y)
        {
            base.MoveByXY(x, y);
            // Parameters are graphically invalidated after the move so that they redraw at their
            // new place.
            parametrizedImplementation.GraphicallyInvalidateAllParameters();
        }

        public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
        {
            TRotationBy90 orientation = DataObject.GetOrientation();
            // Only the stored orientation changes. The font and text rectangles are then refreshed
            // to match it.
            DataObject.SetOrientation(orientation.RotateLeft(rotateBy));

            UpDateFontFromOrientation();
            InvalidateTextRect();
        }

        /// <summary>
        /// Mirroring has no effect on this label.
        /// </summary>
        public override void Mirror(TLocation axisLocation)
        {
        }

        /// <summary>
        /// Always true, because the designator and comment always exist.
        /// </summary>
        protected override bool HasFieldObjects()
        {
            return true;
        }

        public override void InvalidateTextRect()
        {
            // Child rectangles are invalidated together with the label's own rectangle so that
            // none of them stays stale.
            designator.InvalidateTextRect();
            comment.InvalidateTextRect();
            base.InvalidateTextRect();
        }

        protected override TCoordRect CalculateBoundingRectangle()
        {
            // The size is re-measured first, so the rectangle reflects the current text and font;
            // this can also move the comment.
            SetState_xSizeySize();
            TLocation loc = GetState_Location();

            TCoordRect ret = new();

            // Orientation decides which way width and height extend from the location. For
            // example, at rotation 0 with location (1000, 2000), XSize 500 and YSize 200, the
            // rectangle is Left 1000, Right 1500, Top 2000, Bottom 1800. At rotation 90 the width
            // runs upward instead.
            switch (DataObject.GetOrientation())
            {
                case TRotationBy90.eRotate90:
                    ret.Left = loc.X;
                    ret.Bottom = loc.Y;
                    ret.Right = loc.X + GetState_YSize();
                    ret.Top = loc.Y + GetState_XSize();
                    break;
                case TRotationBy90.eRotate180:
                    ret.Left = loc.X - GetState_XSize();
                    ret.Bottom = loc.Y;
                    ret.Right = loc.X;
                    ret.Top = loc.Y + GetState_YSize();
                    break;
                case TRotationBy90.eRotate270:
                    ret.Left = loc.X - GetState_YSize();
                    ret.Bottom = loc.Y - GetState_XSize();
                    ret.Right = loc.X;
                    ret.Top = loc.Y;
                    break;
                default:
                    ret.Left = loc.X;
                    ret.Bottom = loc.Y - GetState_YSize();
                    ret.Right = loc.X + GetState_XSize();
                    ret.Top = loc.Y;
                    break;
            }

            // The result is then inflated by 100000 on both axes before it is returned.
            return ret.InflateRect(100000, 100000);
        }

        public bool Import_FromUser_Parameters()
        {
            return parametrizedImplementation.Import_FromUser_Parameters();
        }

        public void ResetAllSchParametersPosition()
        {
            parametrizedImplementation.ResetAllSchParametersPosition();
        }

        public bool AddImageParameter(string name, string value, out ISch_Parameter parameter)
        {
            return parametrizedImplementation.AddImageParameter(name, value, out parameter);
        }

        public bool Add_Parameter(string name, string value, out ISch_Parameter parameter)
        {
            return parametrizedImplementation.Add_Parameter(name, value, out parameter);
        }

        public bool Remove_Parameter(ISch_Parameter parameter)
        {
            return parametrizedImplementation.Remove_Parameter(parameter);
        }

        public ISch_Parameter AddSchParameter()
        {
            return (ISch_Parameter)AddParameter();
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

        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);
            // For this file format version, when the document reports
            // IsHarnessLayoutDrawingOlderThan(8), the comment is re-placed below the text at
            // rotation 0 whether or not it is auto-positioned.
            if (schDataEvent.GetVersion() == TFileFormatVersion.eSch_83 && GetDocument().IsHarnessLayoutDrawingOlderThan(8))
            {
                TCoordRect bb = new BrExcludeObjectSetAndHiddenObjects(this, new TObjectSet(TObjectId.eParameter, TObjectId.eDesignator)).Calculate();

                comment.MoveToXY(bb.Left, bb.Bottom - comment.GetState_YSize());
                comment.SetState_Orientation(TRotationBy90.eRotate0);
                comment.UpDateFontFromOrientation();
            }
        }

        public void UpdatePart_PreProcess()
        {
            GraphicallyInvalidate();
            // Notifies the robot manager, if one is registered. The pre step sends its message
            // after invalidating, and the post step sends before invalidating.
            IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, IntPtr.Zero, 2, IntPtr.Zero);
        }

        public void UpdatePart_PostProcess()
        {
            IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, IntPtr.Zero, 3, IntPtr.Zero);
            GraphicallyInvalidate();
        }

        public override void PreProcess_Import_FromUser()
        {
            base.PreProcess_Import_FromUser();
            // Captures the design item ID before the user's import edits, for comparison in
            // PostProcess_Import_FromUser.
            saveDesignItemId = DataObject.GetDesignItemId();
        }

        public override void PostProcess_Import_FromUser()
        {
            UpdateFromLibraryIfNecessary(saveDesignItemId);
        }

        private void UpdateFromLibraryIfNecessary(string designItemId)
        {
            // UpdateAllParams only if design item Id changed (something selected) and is InSheet
            if (!string.Equals(designItemId, DataObject.GetDesignItemId(), StringComparison.OrdinalIgnoreCase) &&
                this.IsInSheet())
            {
                HarnessLibraryUtils.UpdateHarnessLibraryComponentFromLibrary(this, parametrizedImplementation, saveDesignItemId, false);
            }

            // DM could have changed Comment, library part name is replaced to item id of new part as comment
            //set name as comment
            if (string.Equals(GetState_Comment().GetState_Text(), designItemId, StringComparison.OrdinalIgnoreCase))
            {
                // This runs even when the ID did not change; in that case it rewrites the same
                // value.
                GetState_Comment().SetState_Text(DataObject.GetDesignItemId());
            }
        }

        public bool UpdateFromLibrary(ISchComponent newComponent)
        {
            // Delegates the whole update to the library helper and passes the parameter helper so
            // that parameters are updated as well.
            return ComponentLibraryUtils.UpdateComponent(this, newComponent, parametrizedImplementation);
        }

        public void SetState_UseLibraryName(bool value)
        {
            DataObject.SetUseLibraryName(value);
        }

        public string GetState_VaultGUID()
        {
            return DataObject.GetVaultGUID();
        }

        public string GetState_ItemGUID()
        {
            return DataObject.GetItemGUID();
        }

        public string GetState_RevisionGUID()
        {
            return DataObject.GetRevisionGUID();
        }

        public string GetState_DesignItemId()
        {
            return DataObject.GetDesignItemId();
        }

        public string GetState_SourceLibraryName()
        {
            return DataObject.GetSourceLibraryName();
        }

        public string GetState_LibraryIdentifier()
        {
            // The identifier is derived from the kind, the source library name and the vault GUID,
            // with an empty string in the middle argument.
            return RtLibraryExt.CalculateLibraryIdentifier(GetState_LibIdentifierKind(),
                DataObject.GetSourceLibraryName(), string.Empty, DataObject.GetVaultGUID());
        }
        public TLibIdentifierKind GetState_LibIdentifierKind()
        {
            // The kind is inferred from the same source library name and vault GUID that the
            // identifier uses.
            return RtLibraryExt.GetLibIdentifierKindFromIdentifier(DataObject.GetSourceLibraryName(), DataObject.GetVaultGUID());
        }

        public string GetState_LibraryPath()
        {
            return DataObject.GetLibraryPath();
        }

        public bool GetState_UseLibraryName()
        {
            return DataObject.GetUseLibraryName();
        }

        public void ValidateLink()
        {
            ComponentLibraryUtils.ValidateLink(this);
        }

        public void ApplyChosenComponent(TComponentSearchResult destComponent)
        {
            // The chosen search result is written to both the data object and the comment.
            ComponentLibraryUtils.ApplyChosenComponent(destComponent, DataObject, GetState_Comment());
        }

        public void ShowInVaultExplorer()
        {
            ComponentLibraryUtils.ShowInVaultExplorer(this);
        }

        public void SetState_VaultGUID(string value)
        {
            // Each library link setter stores null as an empty string, so the getters never return
            // null from these fields.
            DataObject.SetVaultGUID(value ?? string.Empty);
        }

        public void SetState_ItemGUID(string value)
        {
            DataObject.SetItemGUID(value ?? string.Empty);
        }

        public void SetState_RevisionGUID(string value)
        {
            DataObject.SetRevisionGUID(value ?? string.Empty);
        }

        public void SetState_DesignItemId(string value)
        {
            DataObject.SetDesignItemId(value ?? string.Empty);
        }

        public void SetState_SourceLibraryName(string value)
        {
            DataObject.SetSourceLibraryName(value ?? string.Empty);
        }
        
        public void SetState_LibraryPath(string value)
        {
            DataObject.SetLibraryPath(value ?? string.Empty);
        }
    }
}
