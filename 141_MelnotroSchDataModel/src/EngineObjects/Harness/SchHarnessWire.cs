/*
 * Harness wire engine object that wraps a SchDataHarnessWire and forwards most state reads and
 * writes to it. It keeps a separate net-name parameter object and manages colour names stored as
 * named parameters. It also handles the library link (design item id, vault, item and revision
 * GUIDs, source library name). When the design item id changes during a user import or SetPart, it
 * reloads colours and parameters from the matching library component. PreProcess_Import_FromUser
 * saves the old id and PostProcess_Import_FromUser compares against it, so the two must run in
 * that order. Connectivity ids produced by compilation are exposed read-only and cleared by
 * ClearScrapCompileChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Extensions;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.DataModel.Utils;
using RT_ComponentSearch;
using RT_Library;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using Rt_Schematic;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.DataModel.EngineObjects.Harness
{
    public partial class SchHarnessWire :
            SchParametrizedWire,
            ISchHarnessWire,
            ISchHarnessDesignatedLine,
            ISchLibraryComponent,
            ISch_HarnessWire,
            ISch_LibraryComponent,
            ISch_HarnessDesignatorAndCommentOwner,
            ISupplierLinksOwner,
            ISch_HarnessNetNameOwner
    {
        /// <summary>
        /// Net-name parameter object. GetFieldObjects adds it to the wire's field list, and
        /// SetState_Default names it "Net".
        /// </summary>
        private readonly SchParameter netName;
        
        private readonly SupplierLinksKeywordsImplementation supplierLinksKeywordsImplementation;

        /// <summary>
        /// True only between BeforePlacing and AfterPlacing. SaveProperties does nothing while it
        /// is false.
        /// </summary>
        private bool placing;

        /// <summary>
        /// Snapshot taken while placing. It is null outside placement.
        /// </summary>
        private WireProperties backedUpProperties;

        private SchDataHarnessWire DataObject { get; }

        protected SchHarnessWire(SchDataHarnessWire dataObject)
            : base(dataObject)
        {
            // When null is passed, this uses whatever data object the base holds, cast to
            // SchDataHarnessWire.
            DataObject = dataObject ?? base.DataObject as SchDataHarnessWire;
            supplierLinksKeywordsImplementation = new SupplierLinksKeywordsImplementation(this);
            // Reuses the SchParameter that already owns the net-name data when there is one.
            // Otherwise it wraps that data in a new SchParameter.
            netName = (DataObject.GetNetName().GetOwner() as SchParameter) ?? SchParameter.Create((SchDataParameter)DataObject.GetNetName());
        }

        public static SchHarnessWire Create(SchDataHarnessWire dataObject)
        {
            // Create calls Init after constructing the object, which is why the constructor is
            // protected and Create is the entry point.
            var wire = new SchHarnessWire(dataObject);
            wire.Init();
            return wire;
        }

        /// <inheritdoc />
        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            // The non-short-circuit | makes "ComponentKind" get processed even when the base
            // already reported a change. For example, base true and no ComponentKind entry still
            // returns true. The integer value is cast to TComponentKind.
            return base.SetFromParameters(parameters) | parameters.Process("ComponentKind", (int v) => DataObject.SetComponentKind((TComponentKind)v));
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            // A data object of another type arrives as null, so the constructor falls back to the
            // base data object.
            return Create(dataObject as SchDataHarnessWire);
        }

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eHarnessWire;
        }

        /// <summary>
        /// Only ever sets the flag to true; nothing in this class clears it.
        /// </summary>
        public void SetState_ShouldSetNameFromLogicalSignal()
        {
            DataObject.ShouldSetNameFromLogicalSignal = true;
        }

        public uint GetState_SecondaryColor()
        {
            return DataObject.SecondaryColor;
        }

        public uint GetState_TertiaryColor()
        {
            return DataObject.TertiaryColor;
        }

        public uint GetState_BorderColor()
        {
            return DataObject.BorderColor;
        }

        /// <inheritdoc />
        public string GetState_EndVertex1ConnectedObjectUniqueId()
        {
            return DataObject.EndVertex1ConnectedObjectUniqueId;
        }

        /// <inheritdoc />
        public bool GetState_IsEndVertex1ConnectedToAnyObject()
        {
            return DataObject.IsEndVertex1ConnectedToAnyObject();
        }

        /// <inheritdoc />
        public string GetState_EndVertex2ConnectedObjectUniqueId()
        {
            return DataObject.EndVertex2ConnectedObjectUniqueId;
        }

        /// <inheritdoc />
        public bool GetState_IsEndVertex2ConnectedToAnyObject()
        {
            return DataObject.IsEndVertex2ConnectedToAnyObject();
        }

        /// <inheritdoc />
        public string GetState_ConnectedInlineSpliceUniqueId(int index)
        {
            // The index goes straight to the list indexer, so an out-of-range index behaves as
            // that list does.
            return DataObject.ConnectedInlineSplicesUniqueIds[index];
        }

        /// <inheritdoc />
        public int GetState_ConnectedInlineSplicesUniqueIdsCount()
        {
            return DataObject.ConnectedInlineSplicesUniqueIds.Count;
        }

        /// <inheritdoc />
        public bool GetState_IsConnectedToAnyInlineSplice()
        {
            return DataObject.IsConnectedToAnyInlineSplice();
        }

        /// <inheritdoc />
        public string GetState_ConnectedWireLabelUniqueId(int index)
        {
            return DataObject.ConnectedWireLabelsUniqueIds[index];
        }

        /// <inheritdoc />
        public int GetState_ConnectedWireLabelsUniqueIdsCount()
        {
            return DataObject.ConnectedWireLabelsUniqueIds.Count;
        }

        /// <inheritdoc />
        public bool GetState_IsConnectedToAnyWireLabel()
        {
            return DataObject.IsConnectedToAnyWireLabel();
        }

        /// <inheritdoc />
        public string GetState_ConnectedShieldUniqueId(int index)
        {
            return DataObject.ConnectedShieldsUniqueIds[index];
        }

        /// <inheritdoc />
        public int GetState_ConnectedShieldsUniqueIdsCount()
        {
            return DataObject.ConnectedShieldsUniqueIds.Count;
        }

        /// <inheritdoc />
        public bool GetState_IsConnectedToAnyShield()
        {
            return DataObject.IsConnectedToAnyShield();
        }

        /// <inheritdoc />
        public string GetState_ConnectedTwistUniqueId(int index)
        {
            return DataObject.ConnectedTwistsUniqueIds[index];
        }

        /// <inheritdoc />
        public int GetState_ConnectedTwistsUniqueIdsCount()
        {
            return DataObject.ConnectedTwistsUniqueIds.Count;
        }

        /// <inheritdoc />
        public bool GetState_IsConnectedToAnyTwist()
        {
            return DataObject.IsConnectedToAnyTwist();
        }

        /// <inheritdoc />
        public string GetState_ConnectedCableUniqueId(int index)
        {
            return DataObject.ConnectedCablesUniqueIds[index];
        }
    
        /// <inheritdoc />
        public int GetState_ConnectedCablesUniqueIdsCount()
        {
            return DataObject.ConnectedCablesUniqueIds.Count;
        }
    
        /// <inheritdoc />
        public bool GetState_IsConnectedToAnyCable()
        {
            return DataObject.IsConnectedToAnyCable();
        }

        /// <summary>
        /// Removes the named parameter only if the wire has one.
        /// </summary>
        private void RemoveColorParameter(string name)
        {
            ISch_Parameter parameter = GetState_SchParameterByName(name);

            if (parameter != null)
            {
                Remove_Parameter(parameter);
            }
        }

        /// <summary>
        /// uint.MaxValue is stored as 255; any other value is stored as given.
        /// </summary>
        public void SetState_SecondaryColor(uint color)
        {
            if (color == uint.MaxValue)
            {
                DataObject.SecondaryColor = 255u;
            }
            else
            {
                DataObject.SecondaryColor = color;
            }         
        }

        /// <summary>
        /// uint.MaxValue is stored as 65535; any other value is stored as given.
        /// </summary>
        public void SetState_TertiaryColor(uint color)
        {
            if (color == uint.MaxValue)
            {
                DataObject.TertiaryColor = 65535u;
            }
            else
            {
                DataObject.TertiaryColor = color;
            }         
        }

        /// <summary>
        /// uint.MaxValue is stored as 0; any other value is stored as given.
        /// </summary>
        public void SetState_BorderColor(uint color)
        {
            if (color == uint.MaxValue)
            {
                DataObject.BorderColor = 0u;
            }
            else
            {
                DataObject.BorderColor = color;
            }       
        }
        
        /// <summary>
        /// A null or empty value removes the parameter when canRemove is true and otherwise leaves
        /// it untouched. A non-empty value updates the existing parameter's text or adds a new
        /// parameter. All callers here use the default canRemove.
        /// </summary>
        private void SetColorParameter(string name, string value, bool canRemove = true)
        {
            if (string.IsNullOrEmpty(value))
            {
                if (canRemove)
                {
                    RemoveColorParameter(name);
                }

                return;
            }

            ISchParameter parameter = GetState_ParameterByName(name);

            if (parameter != null)
            {
                parameter.SetState_Text(value);
            }
            else
            {
                ISch_Parameter unused;
                // The new parameter goes through the Add_Parameter override, so it can be
                // repositioned behind its major colour parameter.
                Add_Parameter(name, value, out unused);
            }
        }
    
        /// <summary>
        /// A missing parameter reads as an empty string. Passing that same value back to
        /// SetState_PrimaryColorName removes the parameter, so a missing colour stays missing on a
        /// round trip.
        /// </summary>
        public string GetState_PrimaryColorName()
        {
            return GetState_ParameterByName("Color")?.GetState_Text() ?? string.Empty;
        }
    
        public string GetState_SecondaryColorName()
        {
            return GetState_ParameterByName("Secondary Color")?.GetState_Text() ?? string.Empty;
        }
    
        public string GetState_TertiaryColorName()
        {
            return GetState_ParameterByName("Tertiary Color")?.GetState_Text() ?? string.Empty;
        }
    
        public string GetState_BorderColorName()
        {
            return GetState_ParameterByName("Border")?.GetState_Text() ?? string.Empty;
        }
    
        public void SetState_PrimaryColorName(string colorName)
        {
            SetColorParameter("Color", colorName);
        }
    
        public void SetState_SecondaryColorName(string colorName)
        {
            SetColorParameter("Secondary Color", colorName);
        }
    
        public void SetState_TertiaryColorName(string colorName)
        {
            SetColorParameter("Tertiary Color", colorName);
        }
    
        public void SetState_BorderColorName(string colorName)
        {
            SetColorParameter("Border", colorName);
        }

        public void SetState_ComponentKind(TComponentKind value)
        {
            DataObject.SetComponentKind(value);
        }

        public TComponentKind GetState_ComponentKind()
        {
            return DataObject.GetComponentKind();
        }

        /// <inheritdoc />
        public override void GraphicallyInvalidate()
        {
            // Also redraws the harness logical signals, since they may depend on this wire.
            base.GraphicallyInvalidate();
            InvalidateHarnessSignals();
        }

        /// <inheritdoc />
        public void SetState_VaultGUID(string value)
        {
            // Null is stored as an empty string, as in the other link setters below.
            DataObject.SetVaultGUID(value ?? string.Empty);
        }

        /// <inheritdoc />
        public void SetState_ItemGUID(string value)
        {
            DataObject.SetItemGUID( value ?? string.Empty);
        }

        /// <inheritdoc />
        public void SetState_RevisionGUID(string value)
        {
            DataObject.SetRevisionGUID( value ?? string.Empty);
        }

        /// <inheritdoc />
        public void SetState_DesignItemId(string value)
        {
            DataObject.SetDesignItemId( value ?? string.Empty);
        }

        /// <inheritdoc />
        public void SetState_SourceLibraryName(string value)
        {
            DataObject.SetSourceLibraryName( value ?? string.Empty);
        }

        /// <inheritdoc />
        public void SetState_LibraryPath(string value)
        {
            DataObject.SetLibraryPath( value ?? string.Empty);
        }

        /// <inheritdoc />
        public void SetState_UseLibraryName(bool value)
        {
            DataObject.SetUseLibraryName(value);
        }

        /// <inheritdoc />
        public bool GetState_UseLibraryName()
        {
            return DataObject.GetUseLibraryName();
        }

        /// <inheritdoc />
        public string GetState_VaultGUID()
        {
            return DataObject.GetVaultGUID();
        }

        /// <inheritdoc />
        public string GetState_ItemGUID()
        {
            return DataObject.GetItemGUID();
        }

        /// <inheritdoc />
        public string GetState_RevisionGUID()
        {
            return DataObject.GetRevisionGUID();
        }

        /// <inheritdoc />
        public string GetState_DesignItemId()
        {
            return DataObject.GetDesignItemId();
        }

        /// <inheritdoc />
        public string GetState_SourceLibraryName()
        {
            return DataObject.GetSourceLibraryName();
        }

        /// <inheritdoc />
        public string GetState_LibraryPath()
        {
            return DataObject.GetLibraryPath();
        }

        /// <inheritdoc />
        public override bool Add_Parameter(string name, string value, out ISch_Parameter parameter)
        {
            // Reordering happens only when the base reports the parameter was added.
            bool retValue = base.Add_Parameter(name, value, out parameter);

            if (retValue)
            {
                ParametrizedWireUtils.MoveMinorColorParameterBehindMajorColorParameter(this, parameter);
            }

            return retValue;
        }

        /// <inheritdoc />
        public void ValidateLink()
        {
            ComponentLibraryUtils.ValidateLink(this);
        }

        /// <inheritdoc />
        public void ApplyChosenComponent(TComponentSearchResult destComponent)
        {
            ComponentLibraryUtils.ApplyChosenComponent(destComponent, DataObject, GetState_Comment());
        }

        /// <inheritdoc />
        public void ShowInVaultExplorer()
        {
            ComponentLibraryUtils.ShowInVaultExplorer(this);
        }
        
        /// <inheritdoc />
        public void UpdatePart_PreProcess()
        {
            GraphicallyInvalidate();
            // The wire is invalidated before the optional robot manager is sent message 2.
            // PostProcess reverses that order and sends message 3. Nothing is sent when no manager
            // is registered.
            IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, (IntPtr)0, 2, (IntPtr)0);
        }

        /// <inheritdoc />
        public void UpdatePart_PostProcess()
        {
            IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(this, (IntPtr)0, 3, (IntPtr)0);
            GraphicallyInvalidate();
        }

        public TLibIdentifierKind GetState_LibIdentifierKind()
        {
            // The identifier kind is derived from the source library name and the vault GUID.
            return RtLibraryExt.GetLibIdentifierKindFromIdentifier(DataObject.GetSourceLibraryName(), DataObject.GetVaultGUID());
        }

        /// <inheritdoc />
        public string GetState_LibraryIdentifier()
        {
            return RtLibraryExt.CalculateLibraryIdentifier(GetState_LibIdentifierKind(), DataObject.GetSourceLibraryName(), string.Empty, DataObject.GetVaultGUID());
        }

        private void InvalidateHarnessSignals()
        {
            // Invalidates every harness logical signal in the owning document, whether or not it
            // touches this wire.
            foreach (var signal in ((IBasicContainer)GetOwnerDocumentExt()).GetObjects<ISchHarnessLogicalSignal>(default(TLookupDepth), TObjectId.eSignalHarness))
            {
                signal.GraphicallyInvalidate();
            }
        }

        /// <inheritdoc />
        public override void ClearScrapCompileChanges()
        {
            // Resets every compile-derived connection, assigning the shared
            // ListUtils.EmptyStringList to each id list, before the base clears its own state.
            DataObject.EndVertex1ConnectedObjectUniqueId = string.Empty;
            DataObject.EndVertex2ConnectedObjectUniqueId = string.Empty;
            DataObject.ConnectedInlineSplicesUniqueIds = ListUtils.EmptyStringList;
            DataObject.ConnectedWireLabelsUniqueIds = ListUtils.EmptyStringList;
            DataObject.ConnectedShieldsUniqueIds = ListUtils.EmptyStringList;
            DataObject.ConnectedTwistsUniqueIds = ListUtils.EmptyStringList;
            DataObject.ConnectedCablesUniqueIds = ListUtils.EmptyStringList;
            base.ClearScrapCompileChanges();
        }

        /// <summary>
        /// Design item id captured before an import or SetPart, used to detect a change afterwards.
        /// </summary>
        private string saveDesignItemId = string.Empty;

        /// <inheritdoc />
        public override void PreProcess_Import_FromUser()
        {
            base.PreProcess_Import_FromUser();
            this.saveDesignItemId = DataObject.GetDesignItemId();
        }

        /// <inheritdoc />
        public override void PostProcess_Import_FromUser()
        {
            // Reloads from the library only if the design item id differs from the one saved in
            // PreProcess_Import_FromUser.
            UpdateFromLibraryIfNecessary(this.saveDesignItemId);
        }

        /// <inheritdoc />
        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            // Only when defaults are not being applied from the data object does this reset the
            // net name and name it "Net", before the base defaults run.
            if (!byDataObject)
            {
                netName.SetState_Default(unit, false, byDataObject);
                netName.SetState_Name("Net");
            }

            base.SetState_Default(unit, isNewObject, byDataObject);
        }

        /// <inheritdoc />
        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            base.GetFieldObjects(list);
            // Including the net name lets the base treat it as one of this wire's field objects.
            list.Add(netName);
        }

        /// <inheritdoc />
        public override void RegisterDefaultParameters()
        {
            base.RegisterDefaultParameters();

            // For each default name, a missing parameter is added hidden with its default value.
            // Every listed parameter, new or existing, is then made read-only.
            foreach (var harnessWireParameterName in HarnessWireParametersNames.DefaultParametersName)
            {
                var parameter = (ISch_Parameter)GetState_ParameterByName(harnessWireParameterName.Key);

                if (parameter == null)
                {
                    Add_Parameter(harnessWireParameterName.Key, harnessWireParameterName.Value, out parameter);
                    parameter.SetState_IsHidden(true);
                }

                parameter.SetState_ReadOnlyState(TParameter_ReadOnlyState.eParamRoState_ReadOnly);
            }
        }

        private void UpdateFromLibraryIfNecessary(string designItemId, bool quiet = false)
        {
            // Reloads only if the id changed, compared case-insensitively, and the wire is on a
            // sheet. For example, a saved id of wire-a and a current id of WIRE-A cause no reload.
            if (!string.Equals(designItemId, DataObject.GetDesignItemId(), StringComparison.OrdinalIgnoreCase)
                && this.IsInSheet())
            {
                DoUpdateWireFromLibrary(saveDesignItemId, quiet);
            }

            // A comment that equalled the old id follows the new one, while any other comment is
            // kept. For example, comment W-1 with old id W-1 and current id W-2 becomes W-2.
            if (string.Equals(GetState_Comment().GetState_Text(), designItemId, StringComparison.OrdinalIgnoreCase))
            {
                GetState_Comment().SetState_Text(DataObject.GetDesignItemId());
            }
        }

        private bool DoUpdateWireFromLibrary(string designItemId, bool quiet)
        {
            ISchComponent libComponent;

            // With both the vault and revision GUIDs set, the component is loaded by vault
            // revision. Otherwise it is loaded through the library identifier derived from the
            // source library name.
            if (!string.IsNullOrEmpty(DataObject.GetVaultGUID()) &&
                !string.IsNullOrEmpty(DataObject.GetRevisionGUID()))
            {
                libComponent = SchLibQuickReader.CreateAndLoadHarnessComponent(
                    TLibIdentifierKind.eLIBID_VaultRevision,
                    DataObject.GetVaultGUID(),
                    DataObject.GetRevisionGUID(),
                    DataObject.GetDesignItemId());
            }
            else
            {
                libComponent = SchLibQuickReader.CreateAndLoadHarnessComponent(
                    GetState_LibIdentifierKind(),
                    GetState_LibraryIdentifier(),
                    DataObject.GetDesignItemId());
            }

            // The component was found but is not a harness wire. The link fields and comment are
            // cleared, a warning is added unless quiet, and false is returned.
            if (libComponent != null && libComponent.GetHarnessConnectivityObjectId() != TObjectId.eHarnessWire)
            {
                ClearComponentData();

                if (!quiet)
                {
                    (IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>().GetProcessControl() as IProcessControlEx)
                        ?.AddPostProcessMessage(TMessageKind.mkWarning, Strings.IncorrectComponentType, true);
                }

                return false;
            }

            // When nothing is found, a warning is added unless quiet and the design item id is put
            // back to the passed one. For example, it returns to W-1 after W-2 could not be
            // loaded.
            if (libComponent == null)
            {
                if (!quiet)
                {
                    (IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>().GetProcessControl() as IProcessControlEx)
                        ?.AddPostProcessMessage(TMessageKind.mkWarning, Strings.CannotFindComponentInLibrary, true);
                }
                
                DataObject.SetDesignItemId(designItemId ?? string.Empty);
            }
            else
            {
                UpdateFromLibrary(libComponent);
            }

            return libComponent != null;
        }

        public bool UpdateFromLibrary(ISchComponent newComponent)
        {
            if (newComponent != null)
            {
                // Uses the first harness wire inside the library component. Without one, nothing
                // on this wire changes and false is returned.
                ISchHarnessWire newHarnessWire = ((IBasicContainer)newComponent).GetObjects<ISchHarnessWire>(default(TLookupDepth), TObjectId.eHarnessWire).FirstOrDefault();
               
                if (newHarnessWire == null)
                {
                    return false;
                }
                
                SetState_DesignItemId(newComponent.GetState_DesignItemId());
                SetState_VaultGUID(newComponent.GetState_VaultGUID());
                SetState_ItemGUID(newComponent.GetState_ItemGUID());
                SetState_RevisionGUID(newComponent.GetState_RevisionGUID());
                SetState_SourceLibraryName(newComponent.GetState_SourceLibraryName());
                
                SetState_Color(newHarnessWire.GetState_Color());
                SetState_SecondaryColor(newHarnessWire.GetState_SecondaryColor());
                SetState_TertiaryColor(newHarnessWire.GetState_TertiaryColor());
                SetState_BorderColor(newHarnessWire.GetState_BorderColor());

                // Order matters: existing parameters are cleared, then the library wire's
                // parameters are moved in and then the component's. Only after that are the
                // visible parameters laid out and drawing enabled.
                RemoveAllParameters();
                HarnessWiringUtils.MoveParameters(newHarnessWire, this);
                HarnessWiringUtils.MoveParameters(newComponent, this);
                HarnessWiringUtils.UpdateVisibleParametersPositions(this);
                HarnessWiringUtils.SetParametersEnableDraw(this, true);
            }

            return newComponent != null;
        }

        private void ClearComponentData()
        {
            SetState_VaultGUID(string.Empty);
            SetState_ItemGUID(string.Empty);
            SetState_RevisionGUID(string.Empty);
            SetState_DesignItemId(string.Empty);
            SetState_SourceLibraryName(string.Empty);

            // Comment is cleared only if the wire has one.
            GetState_Comment()?.SetState_Text(string.Empty);
        }

        /// <inheritdoc />
        public string SuggestedSearchKeywords()
        {
            // Supplies values for keyword suggestions: "Comment" maps to the comment's display
            // string and "Name" to the library reference, matched case-insensitively. Any other
            // name yields null.
            return supplierLinksKeywordsImplementation.SuggestSearchKeywords(
                parameterName =>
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

        /// <inheritdoc />
        public bool InLibrary()
        {
            // A harness wire on a schematic always reports that it is not in a library.
            return false;
        }

        /// <inheritdoc />
        public string GetState_LibReference()
        {
            return DataObject.GetLibReference();
        }

        /// <inheritdoc />
        public ISch_Parameter AddSchParameter()
        {
            // The cast assumes AddParameter returns an object implementing ISch_Parameter.
            return (ISch_Parameter)AddParameter();
        }
    }
}
