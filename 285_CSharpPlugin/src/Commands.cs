/*
 * Imports design variants from a tab-separated file into the focused project. The command handler
 * takes the file path from its parameter string or from a file dialog. AddVariants then prepares
 * the client, schematic server and project, compiles the project, and reads the file through
 * ProjectVariants. For every variant not yet present it creates a project variant and, per
 * designator, adds either a not-fitted variation or an alternate variation built from a vault item
 * revision and its loaded schematic component. Vault lookups go through GetItemRevision, and
 * messages go to the workspace output through Log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DXP;
using EDP;
using Melnotro.SDK;
using Melnotro.SDK.Interfaces;
using System.Windows.Forms;
using SCH;

public class Commands
{
    /// <summary>
    /// Leaves every flag and string as the caller passed them, so the command's enabled, checked
    /// and visible state is whatever the caller held before the call.
    /// </summary>
    public void GetState_ImportMgcVariants(
        IServerDocumentView argContext,
        ref string argParameters,
        ref bool argEnabled,
        ref bool argChecked,
        ref bool argVisible,
        ref string argCaption,
        ref string argImageFile)
    {
    }

    /// <summary>
    /// The "FileName" entry of the parameter string takes precedence, and the dialog appears only
    /// when that entry is missing.
    /// </summary>
    public void Command_ImportMgcVariants(
        IServerDocumentView view,
        ref string parameters)
    {
        // The parameter list is reached through the type rather than an instance, so it is cleared
        // before the new string is parsed into it.
        CParameterList.ClearAllParameters();
        CParameterList.SetState(parameters);
        string gumtreeFolder;
        if (!CParameterList.GetStateParameterAsString("FileName", out gumtreeFolder))
        {
            var folderBrowserDialog = new OpenFileDialog();
            folderBrowserDialog.RestoreDirectory = true;
            folderBrowserDialog.DefaultExt = "txt";
            // Only a confirmed dialog replaces the path; otherwise the check below decides whether
            // anything runs.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                gumtreeFolder = folderBrowserDialog.FileName;
            }
        }

        // Nothing is imported when no path was obtained from either source.
        if (!string.IsNullOrEmpty(gumtreeFolder))
        {
            AddVariants(gumtreeFolder);
        }
    }

    /// <summary>
    /// Set by Prepare and read by Log; it stays null until Prepare finds a workspace.
    /// </summary>
    public IWorkspace Workspace { get; private set; }

    /// <summary>
    /// Processes variants in file order. A variant already present is skipped whole. Within a
    /// variant, a blank alternate, an unknown designator, an item missing from the vault, or a
    /// component that cannot be loaded is logged and skipped without stopping the rest.
    /// </summary>
    private void AddVariants(string path)
    {
        IClient dxpClient;
        ISch_ServerInterface schematicServer;
        IProject project;
        if (!Prepare(out dxpClient, out schematicServer, out project))
        {
            Log("Prepare unsuccesful");
            return;
        }

        Log("Compile Project");
        // Compiled before the designator map is built, because that map reads the project's
        // flattened document.
        project.DM_Compile();

        Log("Reading variants from file");
        ProjectVariants variants = new ProjectVariants(path);

        // Built once and shared by all variants; keys are physical designators, matched against
        // the file's first column.
        Dictionary<string, IComponent> originalComponentsByDesignator = GetOrginalComponentsByDesignator(project);

        foreach (Variant projectVariant in variants.Variants)
        {
            string sPathOnly = Path.GetDirectoryName(project.DM_ProjectFullPath());
            // Matched against descriptions, which this method sets equal to the name, so a rerun
            // on the same file skips the variants it created before.
            if (IsVariantExists(project, projectVariant.Name))
            {
                Log("This variant already exist and will be omitted " + projectVariant.Name);
                continue;
            }

            Log("Add Project Variant: " + projectVariant.Name);
            IProjectVariant melnotroProjectVariant = project.DM_AddProjectVariant();
            melnotroProjectVariant.DM_SetName(projectVariant.Name);
            // The description also gets the name, since IsVariantExists compares against
            // descriptions.
            melnotroProjectVariant.DM_SetDescription(projectVariant.Name);

            // Example: row "R5" with alternate "UNPLACED" becomes a not-fitted variation, while
            // "ABC-1" goes to a vault lookup by name.
            foreach (var alternatePair in projectVariant.Alternates)
            {
                string alternatePN = alternatePair.Value.PartAlternate;
                if (string.IsNullOrWhiteSpace(alternatePN))
                    continue;

                IComponent orgComp;
                if (!originalComponentsByDesignator.TryGetValue(alternatePair.Key, out orgComp))
                {
                    Log($"Designator does not exist in project. RefDes: {alternatePair.Key}  PN: {alternatePN} ");
                    continue;
                }


                // The comparison is case-insensitive through ToLower, so "Unplaced" and "UNPLACED"
                // also mark the part not fitted.
                if (alternatePN.ToLower().Equals("unplaced"))
                {
                    Log("Add Not Fitted. RefDes: " + alternatePair.Key);
                    AddNotFitted(melnotroProjectVariant, orgComp, alternatePair.Value);
                    continue;
                }

                Log("Add Alternate. RefDes: " + alternatePair.Key + "  Alternate Part Number: " + alternatePair.Value.PartAlternate);
                string vaultGUID = "";
                // Only the name argument is non-empty, so GetItemRevision takes its search-by-name
                // path.
                IULB_ItemRevision itemRevision = GetItemRevision("", alternatePN, "", out vaultGUID);

                if (itemRevision == null)
                {
                    Log("Item \"" + alternatePN + "\" is not available!");
                    continue;
                }

                    // The component is loaded by the vault GUID and revision GUID; its library
                    // fields and footprint models feed AddAlternate.
                    ISch_Component schComp = ISch_ServerInterfaceHelper.LoadComponent(schematicServer, TLibIdentifierKind.eLibIdentifierKind_ByName, vaultGUID, itemRevision.GetGUID());

                if (schComp == null)
                {
                    Log("Can't load component \"" + itemRevision.GetHRID() + "\"!");
                    continue;
                }

                AddAlternate(melnotroProjectVariant, orgComp, schComp, alternatePair.Value, itemRevision, vaultGUID);
                // Runs after each added alternate and rescans every variation of this variant, not
                // only the new one.
                CheckAlternates(melnotroProjectVariant, sPathOnly);
            }
        }
    }

    /// <summary>
    /// Walks all variations of the variant. For alternate variations, any parameter variation whose
    /// name is empty or contains "&lt;empty&gt;" is given a fixed placeholder name and value.
    /// </summary>
    private void CheckAlternates(IProjectVariant melnotroProjectVariant, string projDir)
    {

        
        for (int variationCounter = 0; variationCounter < melnotroProjectVariant.DM_VariationCount(); variationCounter++)
        {
            IComponentVariation localVariation = (IComponentVariation)melnotroProjectVariant.DM_Variations(variationCounter);
            string physicalDes1 = localVariation.DM_PhysicalDesignator();
            string variationKindKind1 = "";
            TVariationKind varTypeKind = localVariation.DM_VariationKind();
            // The enum becomes its member name through string concatenation, so the test below
            // compares against the name of the alternate kind.
            variationKindKind1 = variationKindKind1 + varTypeKind;
            int counting2 = localVariation.DM_VariationCount();

            if (variationKindKind1 == "eVariation_Alternate")
            {
                for (int b1 = 0; b1 < counting2; b1++)
                {
                    // Each sub-variation of an alternate is treated as a parameter variation
                    // through a direct cast.
                    IParameterVariation localParamVariation = (IParameterVariation)localVariation.DM_Variations(b1);
                    string remID2 = localParamVariation.DM_ParameterName();
                    if (String.IsNullOrEmpty(remID2) || remID2.Contains("<empty>"))
                    {
                        localParamVariation.DM_SetParameterName("dummyParam");
                        localParamVariation.DM_SetVariedValue("dummyParamValue");
                    }
                }
            }


        }

    }

    /// <summary>
    /// Returns true on the first variant whose description equals the name exactly, with case
    /// counting; a project with no variants gives false.
    /// </summary>
    private bool IsVariantExists(IProject project, string variantName)
    {
        int count = project.DM_ProjectVariantCount();
        for (int sVcount = 0; sVcount < count; sVcount++)
        {
            if (variantName.Equals(project.DM_ProjectVariants(sVcount).DM_Description()))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Fills the out values in order and returns false at the first missing piece: no client, no
    /// schematic server that can be started, no workspace, or no focused project. On failure the
    /// later out values stay null.
    /// </summary>
    private bool Prepare(out IClient client, out ISch_ServerInterface schematicServer, out IProject project)
    {
        schematicServer = null;
        project = null;

        client = DXP.GlobalVars.Client;
        if (client == null)
            return false;

        // Starts the schematic server only when it is not already running; a failed start ends
        // preparation.
        if ((SCH.GlobalVars.SchServer == null) && !DXP.GlobalVars.Client.StartServer("SCH"))
            return false;

        schematicServer = SCH.GlobalVars.SchServer;

        IWorkspace workspace = client.GetDXPWorkspace() as IWorkspace;
        if (workspace == null)
            return false;

        // Stored before the focused-project check, so Log can still write when no project is open.
        Workspace = workspace;
        project = workspace.DM_FocusedProject();
        if (project == null)
            return false;
        return true;
    }

    /// <summary>
    /// Marks the original component as not fitted, tying the variation to it by unique ID and by
    /// the file's designator.
    /// </summary>
    private void AddNotFitted(IProjectVariant melnotroProjectVariant, IComponent orgComp, Alternate alternate)
    {
        var componentVariation = melnotroProjectVariant.DM_AddComponentVariation();
        componentVariation.DM_SetUniqueId(orgComp.DM_UniqueId());
        componentVariation.DM_SetPhysicalDesignator(alternate.RefDes);
        componentVariation.DM_SetVariationKind(TVariationKind.eVariation_NotFitted);
    }

    /// <summary>
    /// The order matters. The variation is created first, then its library link and footprint are
    /// filled in, and finally the item's parameters are added as parameter variations.
    /// </summary>
    private void AddAlternate(IProjectVariant melnotroProjectVariant, IComponent orgComp, ISch_Component schComp, Alternate alternate, IULB_ItemRevision itemRevision, string vaultGUID)
    {
        IComponentVariation componentVariation = CreateCompVariationForAlternate(melnotroProjectVariant, orgComp, alternate, itemRevision);
        SetupLibraryLinkForAlternate(componentVariation, schComp, itemRevision, vaultGUID);
        SetFootprintForAlternate(componentVariation, schComp, orgComp);
        PopulateParamsToAlternate(componentVariation, itemRevision);
    }

    /// <summary>
    /// Copies every parameter of the vault revision, by index, into a new parameter variation with
    /// the same name and value.
    /// </summary>
    private void PopulateParamsToAlternate(IComponentVariation componentVariation, IULB_ItemRevision itemRevision)
    {
        int paramCount = itemRevision.GetParameterCount();
        for (int paramNo = 0; paramNo < paramCount; paramNo++)
        {
            string paramName = itemRevision.GetParameterName(paramNo);
            string paramValue = itemRevision.GetParameterValue(paramNo);
            var paramVariation = componentVariation.DM_AddParameterVariation();
            paramVariation.DM_SetParameterName(paramName);
            paramVariation.DM_SetVariedValue(paramValue);
        }
    }

    /// <summary>
    /// Sets the footprint on the alternate library link and records whether it equals the original
    /// component's footprint by exact string comparison. For example, "SOIC8" against an original
    /// "SOIC8" gives true and adds Footprint = SOIC8. Without a footprint name, the link is marked
    /// as different and no "Footprint" parameter variation is added.
    /// </summary>
    private void SetFootprintForAlternate(IComponentVariation componentVariation, ISch_Component schComp, IComponent orgComp)
    {
        var alternateLibLink = componentVariation.DM_AlternateLibraryLink();
        string footprintName = LookupFootrprintName(schComp);
        alternateLibLink.DM_SetFootprint(footprintName);

        if (string.IsNullOrEmpty(footprintName))
        {
            alternateLibLink.DM_SetIsSameFootprint(false);
            return;
        }

        alternateLibLink.DM_SetIsSameFootprint(footprintName.Equals(orgComp.DM_Footprint()));

        var footprintParamVariation = componentVariation.DM_AddParameterVariation();
        footprintParamVariation.DM_SetParameterName("Footprint");
        footprintParamVariation.DM_SetVariedValue(footprintName);
    }

    /// <summary>
    /// Copies the library identity from the loaded schematic component and the item identity from
    /// the revision. The revision's HRID serves as both symbol reference and design item ID.
    /// </summary>
    private IComponentLibraryLink SetupLibraryLinkForAlternate(IComponentVariation componentVariation2, ISch_Component schComp, IULB_ItemRevision itemRevision, string vaultGUID)
    {
        IComponentLibraryLink alternateLibLink = componentVariation2.DM_AlternateLibraryLink();
        alternateLibLink.DM_SetLibIdentifierKind(schComp.GetState_LibIdentifierKind());
        alternateLibLink.DM_SetLibraryIdentifier(schComp.GetState_LibraryIdentifier());
        alternateLibLink.DM_SetSymbolReference(itemRevision.GetHRID());
        alternateLibLink.DM_SetDesignItemID(itemRevision.GetHRID());
        alternateLibLink.DM_SetUseLibraryName(schComp.GetState_UseLibraryName());
        alternateLibLink.DM_SetSourceLibraryName(schComp.GetState_SourceLibraryName());
        alternateLibLink.DM_SetUseDBTableName(schComp.GetState_UseDBTableName());
        alternateLibLink.DM_SetDatabaseTableName(schComp.GetState_DatabaseTableName());
        alternateLibLink.DM_SetVaultGUID(vaultGUID);
        alternateLibLink.DM_SetItemGUID(itemRevision.GetItemGUID());
        alternateLibLink.DM_SetRevisionGUID(itemRevision.GetGUID());
        return alternateLibLink;
    }

    /// <summary>
    /// Creates an alternate-kind variation on the original component's unique ID, with the
    /// revision's name as the alternate part.
    /// </summary>
    private IComponentVariation CreateCompVariationForAlternate(IProjectVariant melnotroProjectVariant, IComponent orgComp, Alternate alternate, IULB_ItemRevision itemRevision)
    {
        var componentVariation = melnotroProjectVariant.DM_AddComponentVariation();
        componentVariation.DM_SetUniqueId(orgComp.DM_UniqueId());
        componentVariation.DM_SetPhysicalDesignator(alternate.RefDes);
        componentVariation.DM_SetVariationKind(TVariationKind.eVariation_Alternate);
        componentVariation.DM_SetAlternatePart(itemRevision.GetName());
        return componentVariation;
    }

    /// <summary>
    /// Looks up the enterprise vault, trying HRID first, then name, then a "Part Number" parameter
    /// match on property. vaultGUID is filled once the vault is found and stays empty when either
    /// check shows a message box and returns null.
    /// </summary>
    private IULB_ItemRevision GetItemRevision(string hrid, string name, string property, out string vaultGUID)
    {
        vaultGUID = "";
        IEDMS_DXPServerManager serverManager = EDP.Utils.GetDXPServerManager();

            if (serverManager.GetUserInfo() == null)
            {
                System.Windows.Forms.MessageBox.Show("NO manager!");return null;
        }

        IEDMS_Vault vault = serverManager.GetEnterpriseVault();

            if (vault == null)
            {
            System.Windows.Forms.MessageBox.Show("Vault is not available!");return null;
        }
        vaultGUID = vault.GetVaultGUID();
        if (!string.IsNullOrEmpty(hrid))
        {
            return GetItemByHrid(vault, hrid);
        }

        if (!string.IsNullOrEmpty(name))
        {
            return GetComponentItemRevisionByName(vault, name);
        }

        return GetItemRevsionByProperty(vault, "Part Number", property);
    }

    /// <summary>
    /// Queries with the current-configuration option and returns the first item revision. When the
    /// result holds no items it logs and returns null instead.
    /// </summary>
    private IULB_ItemRevision GetItemByHrid(IEDMS_Vault vault, string hrid)
    {
        IULB_ItemsResult itemResult = vault.GetItemsByHRID(hrid, new TEDMS_GetOptionSet(new TEDMS_GetOption[] { TEDMS_GetOption.eEDMGetOption_CurrentCfg }), new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[] { TEDMS_VaultFlag.eEDMVAULT_RefreshIfOldTimeStampBased }), null, null);
        if (Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(itemResult.GetItems()).GetCount() == 0)
        {
            Log("No items in object with HRID =  " + hrid);
            return null;
        }
        return itemResult.GetFirstItemRevision();
    }
    

    /// <summary>
    /// Looks the item up again by its item HRID, so the returned revision is the one GetItemByHrid
    /// picks, not necessarily the one passed in.
    /// </summary>
    private IULB_ItemRevision GetLatest(IEDMS_Vault vault, IULB_ItemRevision itemRev)
    {
        var hrid = itemRev.GetItemHRID();
        return GetItemByHrid(vault, hrid);
    }

    /// <summary>
    /// Uses only the first GUID of a successful parameter search, loads that revision by GUID, then
    /// resolves it through GetLatest.
    /// </summary>
    public IULB_ItemRevision GetItemRevsionByProperty(IEDMS_Vault vault, string propName, string value)
    {
        IULB_GUIDsResult guidResult = vault.GetItemRevisionGUIDsByParameter(propName, value, new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[] { TEDMS_VaultFlag.eEDMVAULT_RefreshIfOldTimeStampBased, TEDMS_VaultFlag.eEDMVAULT_SavedStateIfPossible }), null, null);
        if (guidResult.GetResult().GetSuccess() && guidResult.GetGUIDs().GetCount() > 0)
        {
            string guid = guidResult.GetGUIDs().GetItem(0);
            IULB_ItemRevision revisonByRevisionGUID = vault.GetItemRevisionsByGUID(guid, new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[] { TEDMS_VaultFlag.eEDMVAULT_RefreshIfOldTimeStampBased, TEDMS_VaultFlag.eEDMVAULT_SavedStateIfPossible }), null, null).GetItemRevisionByGUID(guid);
            return GetLatest(vault, revisonByRevisionGUID);
        }

        Log("NO item revsion with prop: " + propName + " value: " + value);
        return null;
    }

    /// <summary>
    /// Searches revisions by name, restricted to a fixed category GUID. It takes the first revision
    /// of a successful, non-empty result and resolves it through GetLatest; otherwise it logs and
    /// returns null.
    /// </summary>
    public IULB_ItemRevision GetComponentItemRevisionByName(IEDMS_Vault vault, string name)
    {
        const string vaultCatGuid = "CB3C11C4-E317-11DF-B822-12313F0024A2";
        string search_name = name;  

        IULB_ItemRevisionsResult itemsResult =  vault.SearchItemRevisions("", "",search_name, "", "", vaultCatGuid, "", "",1, new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[] { TEDMS_VaultFlag.eEDMVAULT_RefreshIfOldTimeStampBased, TEDMS_VaultFlag.eEDMVAULT_SavedStateIfPossible }), null, null);

        if (itemsResult.GetResult().GetSuccess() && Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(itemsResult.GetItemRevisions()).GetCount() > 0)
        {
            IULB_ItemRevision revisonByIter = itemsResult.GetFirstItemRevision();
            return GetLatest(vault, revisonByIter);
        }

        Log("NO item revsion for: " + name);
        return null;
    }

    /// <summary>
    /// Scans only the component's top-level implementations and returns the model name of the first
    /// current one of type "PCBLIB" that has a non-empty name. Returns "" when none qualifies.
    /// </summary>
    private string LookupFootrprintName(ISch_Component schComp)
    {
        string footprintModelName = "";
        ISch_Iterator iterator = schComp.SchIterator_Create();
        try
        {
            iterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);

            var objectSet = new TObjectSet(new TObjectId[] { TObjectId.eImplementation });
            iterator.AddFilter_ObjectSet(ref objectSet);
            var impl = iterator.FirstSchObject() as ISch_Implementation;
            while (impl != null)
            {
                if (impl.GetState_IsCurrent() && "PCBLIB".Equals(impl.GetState_ModelType()))
                {
                    footprintModelName = impl.GetState_ModelName();
                    if (!string.IsNullOrEmpty(footprintModelName)) //lets take only first footprint
                        break;
                }
                impl = iterator.NextSchObject() as ISch_Implementation;
            }
        }
        finally
        {
            // Destroyed in finally so the iterator is released even if the scan throws.
            schComp.SchIterator_Destroy(ref iterator);
        }
        return footprintModelName;
    }

    /// <summary>
    /// Maps physical designators to components over the compiled project's flattened document,
    /// skipping components whose unique ID contains "@". A designator seen twice among the kept
    /// components makes Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, IComponent> GetOrginalComponentsByDesignator(IProject project)
    {
        var orgComponentsByDesignator = new Dictionary<string, IComponent>();
        var coponentsCount = project.DM_DocumentFlattened().DM_ComponentCount();

        for (int schComponentCounter = 0; schComponentCounter < coponentsCount; schComponentCounter++)
        {
            IComponent localSchComponent = project.DM_DocumentFlattened().DM_Components(schComponentCounter);
            string refDes = localSchComponent.DM_PhysicalDesignator();
            if (!localSchComponent.DM_UniqueId().Contains("@"))
            {
                orgComponentsByDesignator.Add(refDes, localSchComponent);
            }
        }

        return orgComponentsByDesignator;
    }


    /// <summary>
    /// Writes the library link and component fields of each variation to the output, casting every
    /// variation to a component variation.
    /// </summary>
    private void DumpVariant(IProjectVariant projectVariant)
    {
        Log("Description " + projectVariant.DM_Description());
        Log("Name " + projectVariant.DM_Name());
        int variantCount1 = projectVariant.DM_VariationCount();
        Log("Variation Count " + variantCount1.ToString());

        for (int counting1 = 0; counting1 < variantCount1; counting1++)
        {
            IComponentVariation localVariation = (IComponentVariation)
            projectVariant.DM_Variations(counting1);

            // Component Link info
            IComponentLibraryLink remLibLink = localVariation.DM_AlternateLibraryLink();
            Log(" AlternateLibraryLink " + remLibLink.DM_LibraryIdentifier());
            Log("   LibIdentifierKind " + remLibLink.DM_LibIdentifierKind().ToString());
            Log("   LibraryIdentifie " + remLibLink.DM_LibraryIdentifier());
            Log("   RevisionGUID " + remLibLink.DM_RevisionGUID());
            Log("   SourceLibraryName " + remLibLink.DM_SourceLibraryName());
            Log("   SymbolReference " + remLibLink.DM_SymbolReference());
            Log("   UseDBTableName " + remLibLink.DM_UseDBTableName());
            Log("   UseLibraryName " + remLibLink.DM_UseLibraryName());
            Log("   VaultGUID " + remLibLink.DM_VaultGUID());
            Log("    " + remLibLink.DM_LibIdentifierKind());

            //component properties
            Log(" DM_AlternatePart " + localVariation.DM_AlternatePart());
            Log(" UniqueID " + localVariation.DM_UniqueId());
            Log(" PhysicalDesignator " + localVariation.DM_PhysicalDesignator());
            Log(" VariationKind " + localVariation.DM_VariationKind().ToString());
            int remParsCount = localVariation.DM_VariationCount();
            Log(" [parameter]VariationsCount " + remParsCount.ToString());

            for (int counting2 = 0; counting2 < remParsCount; counting2++)
            {
                localVariation.DM_Variations(counting2);
            }

            Log("  ==========");
        }

        projectVariant.DM_VariationCount();
        projectVariant.DM_ParameterCount();
    }

    /// <summary>
    /// Appends one line to the workspace output; Workspace must already have been set by Prepare.
    /// </summary>
    private void Log(string message)
    {
        Workspace.DM_AddOutputLine(new System.Text.StringBuilder(message), false, false);
    }
}
