/*
 * Represents a schematic parameter whose persistent state lives in a SchDataParameter, and most
 * getters and setters simply delegate to it. Setters that change what the text shows (name,
 * show-name, type) recalculate the object's size afterwards. The shown text is built from the
 * first source that yields a value: an explicit display override, the rule description, a system
 * value computed from the owner document, the stored override, or the base text. A name prefix and
 * a variant suffix are then added to it. A variant option kept only in memory overrides font and
 * colour while its modify-text flag is set, is carried to copies, and is cleared on destroy.
 * Parametrized-wire containers are asked to reposition the parameter when it is shown again or
 * autoposition is switched on.
 */
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Iteration;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Model;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using JetBrains.Annotations;
using RT_ClientServerInterface;
using RT_ObjectExport.Data.DataObjects;
using Rt_Schematic;
using RT_SchDataModel;
using RT_SchRenderEngine;
using RT_ServerInterface;
using RT_Workspace;
using SCHInterfaces;
using System;
using System.IO;
using System.Linq;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    public class SchParameter : SchComplexText, ISch_Parameter, ISchParameter
    {
        /// <summary>
        /// Kept on this object, not in DataObject. The render methods use it only while
        /// DM_SCHParamModifyText() is true, and it is cleared in DestroyObject.
        /// </summary>
        private IVariantOption variantOption;
        /// <summary>
        /// Read through GetState_IsImportedToConstraintManager, which prefers the original object's
        /// flag over this one.
        /// </summary>
        private bool isImportedToConstraintManager;

        #region facts

        public SchDataParameter DataObject
        {
            // Uses an `as` cast, so a data object of another type yields null and any later call
            // through DataObject throws NullReferenceException.
            get => GetDataObject() as SchDataParameter;
        }

        /// <summary>
        /// Set to true in HandleAfterImportEvent; nothing in this class sets it back to false.
        /// </summary>
        public bool Loaded { get; set; }

        #endregion

        #region construction

        protected SchParameter(SchDataParameter dataObject)
            : base(dataObject) { }

        public static SchParameter Create()
        {
            return Create(new SchDataParameter(null, TObjectId.eParameter));
        }

        public static SchParameter Create(Melnotro.Sch.Interfaces.Objects.ISchDataParameter dataObject)
        {
            // The direct cast throws InvalidCastException for any other data type. Init runs
            // before the instance is handed out.
            var newInstance = new SchParameter((SchDataParameter)dataObject);
            newInstance.Init();
            return newInstance;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // The `as` cast passes null to Create when the object is not a SchDataParameter.
            return Create(dataObject as SchDataParameter);
        }

        public override void DestroyObject()
        {
            // The variant option is dropped before the base teardown runs.
            SetState_VariantOption(null);
            base.DestroyObject();
        }

        #endregion

        #region v7 components

        public virtual void SetState_ReadOnlyState(TParameter_ReadOnlyState r)
        {
            DataObject.SetReadOnlyState(r);
        }

        public void SetState_Description(string s)
        {
            // Null is stored as an empty string.
            DataObject.SetDescription(s ?? string.Empty);
        }

        public void SetState_AllowLibrarySynchronize(bool b)
        {
            DataObject.SetAllowLibrarySynchronize(b);
        }

        public void SetState_AllowDatabaseSynchronize(bool b)
        {
            DataObject.SetAllowDatabaseSynchronize(b);
        }

        public virtual void SetState_Name(string s)
        {
            // When the read-only state covers the name (eReadOnly_Name or eReadOnly_NameAndValue),
            // the call is ignored silently without throwing.
            if (!GetState_NameIsReadOnly())
            {
                DataObject.SetName(s ?? string.Empty);
                // The name may be part of the shown text, so the size is recalculated.
                this.SetState_xSizeySize();
            }
        }

        public void SetState_ShowName(bool n)
        {
            DataObject.SetShowName(n);
            // The size is recalculated even when the flag did not change.
            this.SetState_xSizeySize();
        }

        public void SetState_ParamType(TParameterType n)
        {
            // The range check runs before the equality check, so an out-of-range value throws even
            // if it equals the stored type.
            if (!n.IsInRange()) { throw new ArgumentOutOfRangeException(nameof(n)); }
            if (GetState_ParamType() != n)
            {
                DataObject.SetParamType(n);
                SetState_xSizeySize();
            }
        }

        public void SetState_IsImportedToConstraintManager(bool value)
        {
            // This writes only this instance's flag. When GetState_Original() returns a
            // SchParameter, the getter reads that object's flag instead, so this call has no
            // visible effect on such a copy.
            isImportedToConstraintManager = value;
        }

        public virtual TParameter_ReadOnlyState GetState_ReadOnlyState()
        {
            return DataObject.GetReadOnlyState();
        }

        public string GetState_Description()
        {
            return DataObject.GetDescription();
        }

        public bool GetState_AllowLibrarySynchronize()
        {
            return DataObject.GetAllowLibrarySynchronize();
        }

        public bool GetState_AllowDatabaseSynchronize()
        {
            return DataObject.GetAllowDatabaseSynchronize();
        }

        public string GetState_Name()
        {
            return DataObject.GetName();
        }

        public bool GetState_ShowName()
        {
            return DataObject.GetShowName();
        }

        public TParameterType GetState_ParamType()
        {
            return DataObject.GetParamType();
        }

        public bool GetState_NameIsReadOnly()
        {
            return DataObject.GetReadOnlyState().OneOf(TParameter_ReadOnlyState.eReadOnly_Name, TParameter_ReadOnlyState.eReadOnly_NameAndValue);
        }

        public bool GetState_ValueIsReadOnly()
        {
            return DataObject.GetReadOnlyState().OneOf(TParameter_ReadOnlyState.eReadOnly_Value, TParameter_ReadOnlyState.eReadOnly_NameAndValue);
        }

        public bool GetState_IsRule()
        {
            // Matches the system rule name ignoring case. A matching parameter shows its
            // description instead of a value.
            var ruleName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Rule];
            return string.Equals(DataObject.GetName(), ruleName, StringComparison.OrdinalIgnoreCase);
        }

        public bool GetState_IsSystemParameter()
        {
            var name = DataObject.GetName();
            // Compares the name, ignoring case, against every value in the system parameter name
            // table.
            return RT_Workspace.Consts.cSystemParameterNames.Values.Any(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public bool GetState_IsConfigurable()
        {
            string detailsName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.SCH_DETAILED];
            string summaryName = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.SCH_SUMMARY];
            string prefix = RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.SCH_CONFIG_PREFIX];
            string name = DataObject.GetName();
            // True when the name equals the detailed or summary name, or starts with the config
            // prefix, all ignoring case. A null name gives false, because the null-conditional and
            // `?? false` turn it into false.
            return string.Equals(name, detailsName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, summaryName, StringComparison.OrdinalIgnoreCase)
                || (name?.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ?? false);
        }

        #endregion

        #region v6 compatibility

        public void CopyTo_PreferenceAttributes(ILabel l)
        {
            // Labels that are not ISchParameter are left unchanged. Only these five preference
            // attributes are copied; name, description and value are not.
            if (l is ISchParameter schParameter)
            {
                schParameter.SetState_ReadOnlyState(DataObject.GetReadOnlyState());
                schParameter.SetState_ShowName(GetState_ShowName());
                schParameter.SetState_Autoposition(GetState_Autoposition());
                schParameter.SetState_AllowDatabaseSynchronize(GetState_AllowDatabaseSynchronize());
                schParameter.SetState_Justification(GetState_Justification());
            }
        }

        #endregion

        #region in-memory

        public void SetState_VariantOption(IVariantOption v)
        {
            variantOption = v;
        }

        public IVariantOption GetState_VariantOption()
        {
            return variantOption;
        }

        #endregion

        #region render

        public override int GetState_DisplayFontId()
        {
            // The font is rebuilt from the variant's size, style flags and font name. Orientation
            // comes from the RotateBy90Angle table, indexed by the current draw orientation.
            if (variantOption != null
                && variantOption.DM_SCHParamModifyText())
            {
                return SchDataFontManager.Instance.GetFontID(
                    variantOption.DM_SCHParamSize(),
                    GeometryUtils.RotateBy90Angle[(int)GetState_DrawOrientation()],
                    variantOption.DM_SCHParamUnderline(),
                    variantOption.DM_SCHParamItalic(),
                    variantOption.DM_SCHParamBold(),
                    variantOption.DM_SCHParamStrikeOut(),
                    variantOption.DM_SCHParamFontName());
            }
            // Without an active variant modification, the parameter's own font is used.
            return base.GetState_DisplayFontId();
        }

        public override uint GetState_DisplayColor()
        {
            if (variantOption != null
                && variantOption.DM_SCHParamModifyText())
            {
                // The variant colour replaces the normal colour only while text modification is
                // enabled.
                return variantOption.DM_SCHParamColor();
            }
            return base.GetState_DisplayColor();
        }

        public override void CopyTo_DisplayAttributes(ILabel l)
        {
            // The base copies its display attributes first; the show-name flag is then added for
            // parameter targets.
            base.CopyTo_DisplayAttributes(l);
            if (l is ISchParameter schParameter)
            {
                schParameter.SetState_ShowName(GetState_ShowName());
            }
        }

        #endregion

        #region render override

        protected override bool CanHyperlink()
        {
            return true;
        }

        public override string GetState_DisplayString()
        {
            // An explicit override is returned unchanged, skipping the name prefix and variant
            // suffix below.
            if (this.GetState_IsDisplayStringOverridden())
            {
                return this.GetState_OverrideDisplayString();
            }

            string displayString = null;
            if (this.GetState_IsRule())
            {
                // Rule parameters show their description rather than a value.
                displayString = DataObject.GetDescription();
            }
            else
            {
                var doc = this.GetOwnerDocumentExt();
                if (doc != null)
                {
                    // Passing false also resolves the VCS revision and build number. The
                    // calculated-value getters below skip those two.
                    displayString = GetSystemParameterValueByName(DataObject.GetName(), doc, false);
                }

                // If no system value matched, or there is no owner document, the stored parameter
                // override string is tried.
                displayString = displayString ?? DataObject.GetParameterDisplayStringOverride();
            }

            // Last fallback is the base text.
            displayString = displayString ?? base.GetState_DisplayString();

            // For example, name "Rev" with text "B" gives "Rev: B". Rule parameters never get the
            // prefix.
            if (DataObject.GetShowName() && !this.GetState_IsRule())
            {
                displayString = DataObject.GetName() + ": " + displayString;
            }

            if (variantOption != null
                && variantOption.DM_SCHParamModifyText())
            {
                var suffix = variantOption.DM_SCHParamSuffix();
                if (!string.IsNullOrEmpty(suffix))
                {
                    // Continuing the example, suffix "X" gives "Rev: B X". A null or empty suffix
                    // adds nothing.
                    displayString = displayString + " " + suffix;
                }
            }
            return displayString;
        }

        public override string GetState_CalculatedValueString()
        {
            string calculatedValue = null;
            if (this.GetState_IsRule())
            {
                calculatedValue = DataObject.GetDescription();
            }
            else
            {
                var doc = this.GetOwnerDocumentExt();
                if (doc != null)
                {
                    // Only the basic system names are resolved here, so VCS revision and build
                    // number fall through to the base value.
                    calculatedValue = GetSystemParameterValueByName(DataObject.GetName(), doc);
                }
            }

            return calculatedValue ?? base.GetState_CalculatedValueString();
        }

        public override string GetState_SimpleCalculatedString()
        {
            string calculatedValue = null;
            if (this.GetState_IsRule())
            {
                calculatedValue = DataObject.GetDescription();
            }
            else
            {
                var doc = this.GetOwnerDocumentExt();
                if (doc != null)
                {
                    // Same lookup as GetState_CalculatedValueString; only the base fallback
                    // differs.
                    calculatedValue = GetSystemParameterValueByName(DataObject.GetName(), doc);
                }
            }

            return calculatedValue ?? base.GetState_SimpleCalculatedString();
        }

        /// <summary>
        /// Compares the name, ignoring case, against the system parameter names and returns null
        /// when none match, so callers fall back to other sources.
        /// </summary>
        private string GetSystemParameterValueByName(string name, ISchDocument doc, bool onlyForBasicOnes = true)
        {
            string systemParameterValue = null;

            // "Current Date", "Time"
            if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_CurrentTime], StringComparison.OrdinalIgnoreCase))
            {
                // The value is read at call time, so it changes from one call to the next.
                systemParameterValue = DXP.RtUtils.GetCurrentTimeString();
            }
            else if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_CurrentDate], StringComparison.OrdinalIgnoreCase))
            {
                systemParameterValue = DXP.RtUtils.GetCurrentDateString();
            }
            else if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocName], StringComparison.OrdinalIgnoreCase))
            {
                // "Document Name"
                systemParameterValue = Path.GetFileName(doc.GetState_DocumentName());
            }
            else if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_DocFullPath], StringComparison.OrdinalIgnoreCase))
            {
                // "Full Document Name"
                if (ClientUtils.Instance.SupportsUIFeature("NoGUI", false))
                {
                    // When the client reports the "NoGUI" feature, only the file name is returned
                    // instead of the full path.
                    systemParameterValue = Path.GetFileName(doc.GetState_DocumentName());
                }
                else
                {
                    // Otherwise the document name is returned as stored, with no file-name
                    // stripping.
                    systemParameterValue = doc.GetState_DocumentName();
                }
            }
            else if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Date], StringComparison.OrdinalIgnoreCase))
            {
                // "Document Date"
                systemParameterValue = RtUtilEx.GetFileDateString(doc.GetState_DocumentName());
            }
            else if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_ProjectName], StringComparison.OrdinalIgnoreCase))
            {
                // "Project Name"
                systemParameterValue = Path.GetFileName(doc.GetOwnerProjectFullPath());
            }

            // The extended names are checked only when no basic name matched and onlyForBasicOnes
            // is false.
            if (systemParameterValue == null && !onlyForBasicOnes)
            {
                if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_VcsRevision], StringComparison.OrdinalIgnoreCase))
                {
                    systemParameterValue = GetVcsRevisionString();
                }
                else if (string.Equals(name, RT_Workspace.Consts.cSystemParameterNames[TSystemParameterKind.eSystemParameter_Application_BuildNumber], StringComparison.OrdinalIgnoreCase))
                {
                    systemParameterValue = DXP.GlobalVars.ClientApi.GetCurrentProductFullBuild();
                }
            }

            return systemParameterValue;
        }

        #endregion

        #region copy&paste

        protected override void CopyFieldsTo(SchBasicContainer container)
        {
            // The base fields are copied first. The copy then gets the same variant option
            // reference.
            base.CopyFieldsTo(container);
            if (container is SchParameter parameter)
            {
                parameter.SetState_VariantOption(variantOption);
            }
        }

        #endregion

        #region Auto-completion

        public override string GetState_IdentifierString()
        {
            // The auto-completion identifier is the full display string, including any name prefix
            // and variant suffix.
            return GetState_DisplayString();
        }

        #endregion

        #region IDatabase interface

        public override bool Import_FromUserInPhysicalDocument()
        {
            // Both services are resolved optionally. The method returns false when either is
            // missing, when the current view is not a schematic graphical view, or when the
            // focused project does not implement IProjectProperties.
            var clientServer = IoCProvider.ResolveOptional<IClient>();
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (clientServer != null
                && workspace != null)
            {
                using (var view = new ComWrapperExt<IServerDocumentView>(clientServer.GetCurrentView(), clientServer, false))
                {
                    if (view.Value is ISCH_GraphicalViewInterface sheetView)
                    {
                        var sheetName = sheetView.GetState_PhysicalSheetName();
                        using (var project = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace, false))
                        {
                            if (project.Value is IProjectProperties projectProperties)
                            {
                                // The result is whatever the variation form returns for this
                                // parameter and the physical sheet name.
                                return projectProperties.DM_RunParameterVariationForm(this, sheetName);
                            }
                        }
                    }
                }
            }

            return false;
        }
        
        public override bool IsEditableInPhysicalDocument()
        {
            var workspace = IoCProvider.ResolveOptional<IWorkspace>();
            if (workspace == null)
            {
                return false;
            }

            using (var project = new ComWrapperExt<IProject>(workspace.DM_FocusedProject(), workspace, false))
            {
                // Editable only when the focused project has a current variant and either the
                // container or the original container is a component. A null project value gives
                // false through `?.`.
                return project.Value?.DM_CurrentProjectVariant() != null && (GetState_Container() is ISchComponent || GetState_OriginalContainer() is ISchComponent);
            }
        }

        #endregion

        #region compilation

        public void RepositionParameter()
        {
            // The second argument is false only when the container is a SchParametrizedWire.
            Utils.SchParameterUtils.RepositionParameter(this, !(Container is SchParametrizedWire));
        }
        #endregion
        #region generator
        public virtual bool IsPredefinedParameter()
        {
            // Returning false here makes SetState_IsHidden and other callers treat the parameter
            // as an ordinary one.
            return false;
        }
        #endregion

        #region debug

        public override void ExportToDebug()
        {
            OutputDebug($"{GetState_ObjectIdString()} {DataObject.GetName()} {GetState_Text()}");
        }

        #endregion

        public override TObjectId GetState_ObjectId()
        {
            // Always reports eParameter, whatever the data object holds.
            return TObjectId.eParameter;
        }

        public override void HandleAfterImportEvent(ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            // The import fix-ups apply only to files in the current format.
            if (schDataEvent.GetVersion() == TFileFormatVersion.ffvCurrent)
            {
                // A "Netlist" parameter at sheet save index 0 is marked as Loaded.
                if (GetState_IndexInSheetForSave() == 0 && string.Equals(GetState_Name(), "Netlist", StringComparison.OrdinalIgnoreCase))
                {
                    Loaded = true;
                }

                // A "SystemDesignUniqueId" parameter is excluded from both library and database
                // synchronisation.
                if (string.Equals(GetState_Name(), "SystemDesignUniqueId", StringComparison.OrdinalIgnoreCase))
                {
                    SetState_AllowLibrarySynchronize(false);
                    SetState_AllowDatabaseSynchronize(false);
                }
            }
        }

        public override void SetState_IsHidden(bool isHidden)
        {
            base.SetState_IsHidden(isHidden);

            // The base state is always applied. Designators, comments and predefined parameters
            // skip the wire repositioning.
            if (IsDesignatorOrComment() || IsPredefinedParameter()) { return; }

            if (!isHidden)
            {
                // When the parameter becomes visible on a parametrized wire, the wire resets this
                // parameter's position.
                if (Container is SchParametrizedWire schParametrizedWire) { schParametrizedWire.ResetParameterPosition(this); }
            }
        }

        public override bool GetState_IsHidden()
        {
            // An import into the constraint manager forces the parameter hidden, regardless of the
            // base state or SetState_IsHidden(false).
            if (GetState_IsImportedToConstraintManager()) { return true; }
            return base.GetState_IsHidden();
        }

        public override void SetState_Autoposition(bool autoposition)
        {
            base.SetState_Autoposition(autoposition);

            // Nothing more is done unless the container is a parametrized wire and autoposition is
            // being switched on.
            if (!(Container is SchParametrizedWire parametrizedWire) || !autoposition) { return; }

            if (IsDesignatorOrComment())
            {
                // Designators and comments are placed by the wire as a pair.
                parametrizedWire.ResetDesignatorAndCommentPosition();
            }
            else
            {
                parametrizedWire.ResetParameterPosition(this);
                // Other parameters are reset on the wire and then repositioned through
                // SchParameterUtils.
                RepositionParameter();
            }
        }

        public bool GetState_IsImportedToConstraintManager()
        {
            // An original SchParameter's flag takes precedence, so copies report the flag of the
            // object they came from.
            return GetState_Original() is SchParameter orignal ? orignal.isImportedToConstraintManager : isImportedToConstraintManager;
        }
        
        private bool IsDesignatorOrComment()
        {
            // Goes through the virtual GetState_ObjectId, so a subclass that reports eDesignator
            // counts as well.
            return this.IsComment() || this.GetState_ObjectId() == TObjectId.eDesignator;
        }
    }
}
