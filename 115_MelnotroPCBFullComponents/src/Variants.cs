/*
 * Provides static helpers and a COM-visible class that read and write a PCB component's identity
 * fields per design variant. TPCBComponentInfo wraps a component and its primitive parameters
 * object, which keeps a current variant and a current appurtenance (System, User or Footprint).
 * Each getter and setter works on whichever variant is current. A value is kept either in the
 * component's native fields or in a system parameter of the current variant, as chosen by
 * UseNativeFields. Every method that switches the appurtenance away from System restores it in a
 * finally block, so System is the resting state between calls.
 */
using Melnotro.Edp.Classes.PrimitiveParameterTypes;
using Melnotro.Edp.Interfaces;
using DXP;
using EDP;
using PCB;
using PCBInterfaces;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace Melnotro.PCB.FullComponents
{
    public static class Variants
    {
        /// <summary>
        /// Wraps an already obtained parameters object; the wrapper constructor still switches it
        /// to System and to the first placed variant.
        /// </summary>
        public static IPCBComponentInfo CreatePCBComponentInfo(
            IPCB_Component component,
            IPCB_PrimitiveParameters primitiveParameters,
            bool markParametersAsImported)
        {
            return new TPCBComponentInfo(component, primitiveParameters, markParametersAsImported);
        }

        /// <summary>
        /// Obtains the parameters itself, so this overload throws PrimitiveParamsErrorException
        /// when the primitive has none.
        /// </summary>
        public static IPCBComponentInfo CreatePCBComponentInfo(IPCB_Component component, bool markParametersAsImported)
        {
            return new TPCBComponentInfo(component, markParametersAsImported);
        }

        public static IPCB_PrimitiveParameters QueryPrimitiveParameters(IPCB_Primitive primitive)
        {
            // Returns whatever the factory returns, which may be null; GetPrimitiveParameters
            // turns that null into an exception.
            return ((IPCB_ParametersFactory2)global::PCB.GlobalVars.PCBServer.GetParametersFactory()).CreatePrimitiveParametersWithoutVariant(primitive);
        }

        public static IPCB_PrimitiveParameters GetPrimitiveParameters(IPCB_Primitive primitive)
        {
            var result = Variants.QueryPrimitiveParameters(primitive);
            // The message names the primitive via BuildComponentTitle so the failing object can be
            // identified.
            if (result == null)
                throw new PrimitiveParamsErrorException("Primitive parameters not supported for " + Variants.BuildComponentTitle(primitive));
            return result;
        }

        /// <summary>
        /// Convenience overload for callers that only need the yes/no answer and discard the split
        /// id and variant name.
        /// </summary>
        public static bool IsAlternativeUID(string uid)
        {
            string baseUid;
            string variantName;
            return Variants.IsAlternativeUID(uid, out baseUid, out variantName);
        }

        /// <summary>
        /// Delegates splitting the id into base id and variant name to the workspace function; its
        /// boolean result is the answer.
        /// </summary>
        public static bool IsAlternativeUID(string uid, out string baseUid, out string variantName)
        {
            return RT_Workspace.Functions.CopyUniqueIdAndVariantName(uid, out baseUid, out variantName);
        }

        /// <summary>
        /// Builds a readable label: the identifier, or the detail string when the identifier is
        /// empty, with the variant-free source id appended for components, e.g. "U1" and "ABC" give
        /// "U1 (ABC)".
        /// </summary>
        private static string BuildComponentTitle(IPCB_Primitive primitive)
        {
            var state = primitive.GetState_Identifier();
            if (string.IsNullOrEmpty(state))
                state = primitive.GetState_DetailString();
            // Only component objects are cast to IPCB_Component3, so other primitive kinds keep
            // the plain label.
            if (primitive.GetState_ObjectID() == TObjectId.eComponentObject)
            {
                var uniqueIdWithoutVariants = ((IPCB_Component3)primitive).GetState_SourceUniqueId_WithoutVariants();
                if (!string.IsNullOrEmpty(uniqueIdWithoutVariants))
                    state = string.Format("{0} ({1})", state, uniqueIdWithoutVariants);
            }
            return state;
        }

        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        public class TPCBComponentInfo : IPCBComponentInfo
        {
            /// <summary>
            /// The board component whose native fields are read or written when UseNativeFields is
            /// true.
            /// </summary>
            private readonly IPCB_Component _component;
            /// <summary>
            /// When true, values written through InternalSetOrRemoveParameter are added as new
            /// parameters tagged with an IsImported attribute.
            /// </summary>
            private readonly bool _markParametersAsImported;
            /// <summary>
            /// Shared cursor over the component's variants and appurtenances; every method reads
            /// and moves its current position.
            /// </summary>
            private readonly IPCB_PrimitiveParameters _parameters;

            public TPCBComponentInfo(IPCB_Component component, bool markParametersAsImported)
                : this(component, Variants.GetPrimitiveParameters(component), markParametersAsImported)
            {
            }

            public TPCBComponentInfo(
                IPCB_Component component,
                IPCB_PrimitiveParameters primitiveParameters,
                bool markParametersAsImported)
            {
                _component = component;
                _markParametersAsImported = markParametersAsImported;
                _parameters = primitiveParameters;
                // Puts the object into its resting System appurtenance before anything reads it,
                // then moves to the first variant where the component is placed.
                _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_System);
                SwitchToFirstComponent();
            }

            /// <summary>
            /// Clears the current variant's system parameters first, then copies every field from
            /// the source. SetSourceUID runs before the fields whose storage UseNativeFields picks
            /// from the component's source id.
            /// </summary>
            public void CopyComponentFrom(IPCBComponentInfo componentInfo)
            {
                _parameters.RemoveAllParameters();
                SetIsPlaced(componentInfo.GetIsPlaced());
                SetSourceUID(componentInfo.GetSourceUID());
                SetLibraryName(componentInfo.GetLibraryName());
                SetLibraryItemID(componentInfo.GetLibraryItemID());
                SetComment(componentInfo.GetComment());
                SetDescription(componentInfo.GetDescription());
                SetComponentKind(componentInfo.GetComponentKind());
                SetVaultGUID(componentInfo.GetVaultGUID());
                SetItemGUID(componentInfo.GetItemGUID());
                SetRevisionGUID(componentInfo.GetRevisionGUID());
                SetUserParameters(componentInfo.GetUserParameters());
                SetFootprintParameters(componentInfo.GetFootprintParameters());
            }

            public string GetComment()
            {
                // The same branch appears in each field accessor: native component fields are used
                // on the default variant or on the variant named in the component's own source id;
                // otherwise the value lives in a per-variant system parameter.
                if (this.UseNativeFields())
                    return _component.GetState_Comment().GetState_Text();
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamComment), string.Empty);
            }

            public RT_Workspace.TComponentKind GetComponentKind()
            {
                if (this.UseNativeFields())
                    return _component.GetState_ComponentKind();
                // A missing or unparsable kind falls back to Standard, matching the default that
                // SetComponentKind removes rather than stores.
                return Melnotro.Edp.Interfaces.RT_WorkspaceHelpers.TComponentKindHelper.ParseFromStringDef(_parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamComponentKind), string.Empty), RT_Workspace.TComponentKind.eComponentKind_Standard);
            }

            public string GetDescription()
            {
                if (this.UseNativeFields())
                    return _component.GetState_SourceDescription();
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamComponentDescription), string.Empty);
            }

            public string GetDesignator()
            {
                // Always read from the component itself, so it is the same for every variant.
                return _component.GetState_Name().GetState_Text();
            }

            public IPCB_ParameterList GetFootprintParameters()
            {
                // With the footprint-parameters feature off this returns null, which
                // SetFootprintParameters later ignores.
                if (!EDP.GlobalVars.ProductFeatures.GetPCBFeatures().FootprintParameters())
                    return null;
                _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_Footprint);
                try
                {
                    return _parameters.ExportToList();
                }
                finally
                {
                    _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_System);
                }
            }

            /// <summary>
            /// The placed flag is stored inverted: only the literal "None" means not placed, so a
            /// missing parameter means placed.
            /// </summary>
            public bool GetIsPlaced()
            {
                var placedValue = _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamIsComponentPlaced), string.Empty);
                return !"None".Equals(placedValue);
            }

            public string GetItemGUID()
            {
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamItemGUID), string.Empty);
            }

            public string GetLibraryItemID()
            {
                if (this.UseNativeFields())
                    return _component.GetState_SourceCompDesignItemID();
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamLibraryItemID), string.Empty);
            }

            public string GetLibraryName()
            {
                if (this.UseNativeFields())
                    return _component.GetState_SourceComponentLibrary();
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamSourceLibraryFileName), string.Empty);
            }

            public string GetRevisionGUID()
            {
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamRevisionGUID), string.Empty);
            }

            /// <summary>
            /// Cast is needed to reach the variant-free source id.
            /// </summary>
            public string GetSourceUID()
            {
                var pcbComponent3 = (IPCB_Component3)_component;
                string name;
                // Falls back to the plain id on the default variant, when the variant inherits
                // everything, or when the variant id cannot be resolved to a name on the board.
                // Otherwise it joins the variant-free id and the variant name with "@", e.g. id
                // "ABC" and variant "V1" give "ABC@V1".
                if (_parameters.GetIsDefaultVariant() || _parameters.GetIsFullyInherited() || !this.FindVariantNameByID(_parameters.GetVariantUniqueID(), out name))
                    return pcbComponent3.GetState_SourceUniqueId_WithoutVariants();
                return RT_Workspace.Functions.CopyUniqueIdWithoutVariant(pcbComponent3.GetState_SourceUniqueId_WithoutVariants()) + "@" + name;
            }

            public IPCB_ParameterList GetSystemParameters()
            {
                // Exports the current System appurtenance only; user and footprint parameters have
                // their own exporters.
                return _parameters.ExportToList();
            }

            public IPCB_ParameterList GetUserParameters()
            {
                _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_User);
                try
                {
                    return _parameters.ExportToList();
                }
                finally
                {
                    _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_System);
                }
            }

            public string GetVariantID()
            {
                return _parameters.GetVariantUniqueID();
            }

            public string GetVariantName()
            {
                return _parameters.GetVariantName();
            }

            public string GetVaultGUID()
            {
                return _parameters.GetValueByNameDef(TSystemParameterHelper.ToString(TSystemParameter.SysParamVaultGUID), string.Empty);
            }

            /// <summary>
            /// Checks the placed flag first, then the source id, library fields and GUIDs with
            /// SameText, then comment and description with SameStr, and finally the component kind;
            /// the first mismatch returns false.
            /// </summary>
            public bool IsComponentEqualsTo(IPCBComponentInfo componentInfo)
            {
                if (this.GetIsPlaced() != componentInfo.GetIsPlaced())
                    return false;
                var sourceUid1 = this.GetSourceUID();
                var sourceUid2 = componentInfo.GetSourceUID();
                if (!StringUtils.SameText(sourceUid1, sourceUid2))
                    return false;
                if (!StringUtils.SameText(this.GetLibraryName(), componentInfo.GetLibraryName()))
                    return false;
                if (!StringUtils.SameText(this.GetLibraryItemID(), componentInfo.GetLibraryItemID()))
                    return false;
                if (!StringUtils.SameText(this.GetVaultGUID(), componentInfo.GetVaultGUID()))
                    return false;
                if (!StringUtils.SameText(this.GetItemGUID(), componentInfo.GetItemGUID()))
                    return false;
                if (!StringUtils.SameText(this.GetRevisionGUID(), componentInfo.GetRevisionGUID()))
                    return false;
                if (!StringUtils.SameStr(this.GetComment(), componentInfo.GetComment()))
                    return false;
                if (!StringUtils.SameStr(this.GetDescription(), componentInfo.GetDescription()))
                    return false;
                return this.GetComponentKind() == componentInfo.GetComponentKind();
            }

            /// <summary>
            /// A component counts as single when, after the first variant where it is placed, no
            /// later variant also marks it placed.
            /// </summary>
            public bool IsSingleComponent()
            {
                // When all variants inherit fully, there are no per-variant placement overrides,
                // so it is single without iterating.
                if (_parameters.GetIsFullyInheritedAllVariants())
                    return true;
                // Remembered so the finally block can put the cursor back wherever the caller left
                // it, even if iteration throws.
                string variantUniqueId = _parameters.GetVariantUniqueID();
                bool isSingle;
                try
                {
                    isSingle = true;
                    // Starts at the default variant, or the first placed one after it, so the loop
                    // only inspects the variants after that.
                    this.SwitchToFirstComponent();
                    while (_parameters.TrySwitchToNextVariant())
                    {
                        if (this.GetIsPlaced())
                        {
                            isSingle = false;
                            break;
                        }
                    }
                }
                finally
                {
                    _parameters.SwitchToVariantByUniqueID(variantUniqueId);
                }
                return isSingle;
            }

            /// <summary>
            /// Collapses the component into one non-variant component with the given source id
            /// while keeping its current field values.
            /// </summary>
            public void MakeSingleComponent(string sourceUid)
            {
                // All values are captured before the wipe below, since
                // RemoveAllParametersAndVariants discards the parameter storage they are read
                // from.
                var libraryName = GetLibraryName();
                var libraryItemId = GetLibraryItemID();
                var comment = GetComment();
                var description = GetDescription();
                RT_Workspace.TComponentKind componentKind = GetComponentKind();
                var vaultGuid = GetVaultGUID();
                var itemGuid = GetItemGUID();
                var revisionGuid = GetRevisionGUID();
                var userParameters = GetUserParameters();
                var footprintParameters = GetFootprintParameters();
                _parameters.RemoveAllParametersAndVariants();
                _parameters.SwitchToDefaultVariant();
                // Set while on the default variant, because SetSourceUID ignores calls on any
                // other variant.
                SetSourceUID(sourceUid);
                // For an id that carries a variant name, the default variant is marked not placed
                // and the named variant placed, and the remaining setters then write into that
                // variant. For example, id "ABC@V1" leaves the component placed only in V1.
                if (Variants.IsAlternativeUID(sourceUid, out var baseUid, out var variantName))
                {
                    SetIsPlaced(false);
                    _parameters.SwitchToVariantByName(variantName);
                    SetIsPlaced(true);
                }
                SetLibraryName(libraryName);
                SetLibraryItemID(libraryItemId);
                SetComment(comment);
                SetDescription(description);
                SetComponentKind(componentKind);
                SetVaultGUID(vaultGuid);
                SetItemGUID(itemGuid);
                SetRevisionGUID(revisionGuid);
                SetUserParameters(userParameters);
                SetFootprintParameters(footprintParameters);
            }

            /// <summary>
            /// Leaves the current variant with no system parameters except "not placed", and with
            /// its user parameters cleared.
            /// </summary>
            public void RemoveComponent()
            {
                _parameters.RemoveAllParameters();
                SetIsPlaced(false);
                ResetUserParameters();
            }

            /// <summary>
            /// On the default variant the overrides are deleted; on any other variant it is
            /// switched back to inheriting everything from the default.
            /// </summary>
            public void ResetComponent()
            {
                if (_parameters.GetIsDefaultVariant())
                    _parameters.RemoveAllParameters();
                else
                    _parameters.SetIsFullyInherited(true);
                this.ResetUserParameters();
            }

            public void ResetUserParameters()
            {
                // A non-default variant that fully inherits is left untouched, so the user
                // parameters it inherits are not removed.
                if (!_parameters.GetIsDefaultVariant() && _parameters.GetIsFullyInherited())
                    return;
                _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_User);
                try
                {
                    _parameters.RemoveAllParameters();
                }
                finally
                {
                    _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_System);
                }
            }

            public void SetComment(string value)
            {
                if (this.UseNativeFields())
                    _component.GetState_Comment().SetState_Text(value);
                else
                    this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamComment), DXP.StringUtils.Unnull(value), string.Empty);
            }

            public void SetComponentKind(RT_Workspace.TComponentKind value)
            {
                if (this.UseNativeFields())
                    _component.SetState_ComponentKind(value);
                else
                    this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamComponentKind), Melnotro.Edp.Interfaces.RT_WorkspaceHelpers.TComponentKindHelper.ToString(value), Melnotro.Edp.Interfaces.RT_WorkspaceHelpers.TComponentKindHelper.ToString(RT_Workspace.TComponentKind.eComponentKind_Standard));
            }

            public void SetDescription(string value)
            {
                if (this.UseNativeFields())
                    _component.SetState_SourceDescription(value);
                else
                    this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamComponentDescription), DXP.StringUtils.Unnull(value), string.Empty);
            }

            /// <summary>
            /// Footprint parameters are only written on the default variant and only when the
            /// feature is on and a list is given; otherwise the call does nothing.
            /// </summary>
            public void SetFootprintParameters(IPCB_ParameterList parameters)
            {
                if (!EDP.GlobalVars.ProductFeatures.GetPCBFeatures().FootprintParameters() || parameters == null || !_parameters.GetIsDefaultVariant())
                    return;
                _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_Footprint);
                try
                {
                    _parameters.ImportFromList(parameters);
                }
                finally
                {
                    _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_System);
                }
            }

            public void SetIsPlaced(bool value)
            {
                // Placed maps to the empty string, which equals the default, so marking placed
                // removes the parameter, while not placed stores "None".
                this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamIsComponentPlaced), value ? string.Empty : "None", string.Empty);
            }

            public void SetItemGUID(string value)
            {
                this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamItemGUID), DXP.StringUtils.Unnull(value), string.Empty);
            }

            public void SetLibraryItemID(string value)
            {
                if (this.UseNativeFields())
                    _component.SetState_SourceCompDesignItemID(value);
                else
                    this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamLibraryItemID), DXP.StringUtils.Unnull(value), string.Empty);
            }

            public void SetLibraryName(string value)
            {
                if (this.UseNativeFields())
                    _component.SetState_SourceComponentLibrary(value);
                else
                    this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamSourceLibraryFileName), DXP.StringUtils.Unnull(value), string.Empty);
            }

            public void SetRevisionGUID(string value)
            {
                this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamRevisionGUID), DXP.StringUtils.Unnull(value), string.Empty);
            }

            /// <summary>
            /// Writes the component's native source id, which is shared by all variants, so it is
            /// only honoured on the default variant.
            /// </summary>
            public void SetSourceUID(string value)
            {
                if (!_parameters.GetIsDefaultVariant())
                    return;
                _component.SetState_SourceUniqueId(value);
            }

            public void SetSystemParameters(IPCB_ParameterList parameters)
            {
                // A non-default variant that is currently fully inherited has its parameters
                // removed before the list is imported.
                if (!_parameters.GetIsDefaultVariant() && _parameters.GetIsFullyInherited())
                    _parameters.RemoveAllParameters();
                _parameters.ImportFromList(parameters);
            }

            public void SetUserParameters(IPCB_ParameterList parameters)
            {
                // Same precondition as SetSystemParameters, after which the import goes into the
                // User appurtenance and System is restored in finally.
                if (!_parameters.GetIsDefaultVariant() && _parameters.GetIsFullyInherited())
                    _parameters.RemoveAllParameters();
                _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_User);
                try
                {
                    _parameters.ImportFromList(parameters);
                }
                finally
                {
                    _parameters.SwitchAppurtenance(TParameterAppurtenance.Parameter_Appurtenance_System);
                }
            }

            public void SetVaultGUID(string value)
            {
                this.InternalSetOrRemoveParameter(TSystemParameterHelper.ToString(TSystemParameter.SysParamVaultGUID), DXP.StringUtils.Unnull(value), string.Empty);
            }

            /// <summary>
            /// Moves to the default variant and stays there if the component is placed; otherwise
            /// it moves one variant on, or stays on the default if no other variant exists.
            /// </summary>
            public void SwitchToFirstComponent()
            {
                _parameters.SwitchToDefaultVariant();
                if (this.GetIsPlaced())
                    return;
                TrySwitchToNextComponent();
            }

            public void SwitchToVariantByID(string id)
            {
                _parameters.SwitchToVariantByUniqueID(id);
            }

            public void SwitchToVariantByName(string variantName)
            {
                _parameters.SwitchToVariantByName(variantName);
            }

            /// <summary>
            /// A failed move switches back to the saved variant, so the cursor never ends up past
            /// the last variant.
            /// </summary>
            public bool TrySwitchToNextComponent()
            {
                string variantUniqueId = _parameters.GetVariantUniqueID();
                var switched = _parameters.TrySwitchToNextVariant();
                if (!switched)
                    _parameters.SwitchToVariantByUniqueID(variantUniqueId);
                return switched;
            }

            private bool FindVariantNameByID(string id, out string name)
            {
                name = null;
                // A component not on a board, or with no board, has no variant list to look in, so
                // no name is found.
                if (!_component.GetState_InBoard() || _component.GetState_Board() == null)
                    return false;
                // Cast to IPCB_BoardEx to reach the design variant collection; a null result means
                // the id is not a variant of this board.
                var variantByID = ((IPCB_BoardEx)_component.GetState_Board()).GetState_DesignVariants().GetDesignVariantByID(id);
                bool variantNameById = variantByID != null;
                if (variantByID != null)
                    name = variantByID.GetName();
                return variantNameById;
            }

            /// <summary>
            /// Keeps only non-default values: a value equal to the default deletes the parameter
            /// instead of storing it. For example, the placed flag or a Standard kind leaves no
            /// parameter behind.
            /// </summary>
            private void InternalSetOrRemoveParameter(string name, string value, string defaultValue)
            {
                if (string.Equals(value, defaultValue))
                {
                    _parameters.TryRemoveByName(name);
                }
                else
                {
                    if (_markParametersAsImported)
                    {
                        AddParameterAndMarkAsImported();
                    }
                    else
                    {
                        _parameters.SetOrNewValueByName(name, value);
                    }

                    return;

                    // Local function so it can use name and value from the enclosing call; it
                    // builds a full parameter, tags it IsImported and adds it, or sets it if it
                    // already exists.
                    void AddParameterAndMarkAsImported()
                    {
                        var parameter = global::PCB.GlobalVars.PCBServer.GetParametersFactory()
                            .CreateParameter(name, value, false);
                        parameter.GetAttributes().SetAttribute("IsImported",
                            BoolUtils.BoolToString(true, true));
                        _parameters.AddOrSetParameter(parameter);
                    }
                }
            }

            /// <summary>
            /// True on the default variant, or when the component's source id names a variant that
            /// matches the current one case-insensitively. After MakeSingleComponent with "ABC@V1",
            /// V1 therefore reads and writes native fields.
            /// </summary>
            private bool UseNativeFields()
            {
                string baseUid;
                string variantName;
                return _parameters.GetIsDefaultVariant() ||
                       Variants.IsAlternativeUID(((IPCB_Component3)_component)
                           .GetState_SourceUniqueId_WithoutVariants(), out baseUid, out variantName) &&
                       string.Equals(variantName, _parameters.GetVariantName(), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
