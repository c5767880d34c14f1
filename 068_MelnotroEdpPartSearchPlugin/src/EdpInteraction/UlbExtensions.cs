/*
 * Copies vault proxy records (item revisions, revision links, folders and life cycle states) into
 * ULB objects made by one factory, which is read from GlobalVars.EDesignData when the type is
 * initialized. The ALU converters return null when that factory is unavailable or their input is
 * null. Otherwise they create an empty ULB object and copy scalar fields through setters. For
 * revisions, links and folders they also clear the factory's parameters before copying the source
 * parameters. The VaultItemRevisionLink and VaultFolder overloads first fill a fresh ALU proxy
 * through CastToALU and then reuse the ALU converters.
 */
using System;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    using DXP;
    using Rt_EDesignData;
    using Rt_EDMS;
    using System.Globalization;

    /// <summary>
    /// Extension methods that convert vault server objects into ULB objects.
    /// </summary>
    public static class UlbExtensions
    {
        /// <summary>
        /// Assigned once by the type initializer and never reassigned. If GlobalVars.EDesignData
        /// does not implement IEDesignData_EDMSFactory, the as-cast leaves this null, and every ALU
        /// converter then returns null instead of throwing.
        /// </summary>
        private static IEDesignData_EDMSFactory edesignDataServer = GlobalVars.EDesignData as IEDesignData_EDMSFactory;

        /// <summary>
        /// Forces initialization of the static members of the class <see cref="UlbExtensions"/>.
        /// </summary>
        public static void Initialize()
        {
            // Reading the static field makes sure the type initializer has run, so the GlobalVars
            // lookup happens no later than this call instead of at the first conversion. The local
            // itself is not used.
            var edDataServer = edesignDataServer;
        }

        public static IULB_ItemRevision ToUlb(this Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_ItemRevision aluRevision)
        {
            if (edesignDataServer == null || aluRevision == null)
            {
                return null;
            }

            var ulbRevision = edesignDataServer.CreateItemRevision();
            ulbRevision.SetGUID(aluRevision.GUID);
            ulbRevision.SetHRID(aluRevision.HRID);
            ulbRevision.SetCreatedByGUID(aluRevision.CreatedByGUID);
            ulbRevision.SetCreatedByName(aluRevision.CreatedByName);
            ulbRevision.SetComment(aluRevision.Comment);
            ulbRevision.SetAncestorRevisionGUID(aluRevision.AncestorItemRevisionGUID);
            ulbRevision.SetContentTypeGUID(aluRevision.ContentTypeGUID);
            ulbRevision.SetLifeCycleStateGUID(aluRevision.LifeCycleStateGUID);
            ulbRevision.SetDescription(aluRevision.Description);
            ulbRevision.SetFolderGUID(aluRevision.FolderGUID);
            ulbRevision.SetItemGUID(aluRevision.ItemGUID);
            ulbRevision.SetItemHRID(aluRevision.ItemHRID);
            ulbRevision.ClearParameters(); // wireshark had shown the new Ulb converting creates the standard parameters on ItemRevision with empty values. For this reason we are clearing them.
            foreach (var revisionParameter in aluRevision.RevisionParameters)
            {
                double realValue;
                // A parameter whose real value parses is stored with its numeric value and type
                // GUID as well as its text. For example, "2,5" is stored with 2.5. Empty or
                // non-numeric real values such as "" or "abc" fall back to text only.
                if (TryParseDouble(revisionParameter.ParameterRealValue, out realValue))
                {
                    ulbRevision.SetParameterWithRealValue(revisionParameter.HRID, revisionParameter.ParameterValue, revisionParameter.ParameterTypeGUID, realValue);
                }
                else
                {
                    ulbRevision.SetParameter(revisionParameter.HRID, revisionParameter.ParameterValue);
                }
            }
            return ulbRevision;
        }

        public static IULB_ItemRevisionLink ToUlb(this Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_ItemRevisionLink aluRevisionLink)
        {
            if (edesignDataServer == null || aluRevisionLink == null)
            {
                return null;
            }

            var ulbRevisionLink = edesignDataServer.CreateItemRevisionLink();
            ulbRevisionLink.SetGUID(aluRevisionLink.GUID);
            ulbRevisionLink.SetHRID(aluRevisionLink.HRID);
            ulbRevisionLink.SetChildItemRevisionGUID(aluRevisionLink.ChildItemRevisionGUID);
            ulbRevisionLink.SetParentItemRevisionGUID(aluRevisionLink.ParentItemRevisionGUID);
            ulbRevisionLink.SetChildVaultGUID(aluRevisionLink.ChildVaultGUID);
            ulbRevisionLink.SetParentVaultGUID(aluRevisionLink.ParentVaultGUID);
            ulbRevisionLink.SetLinkTypeGUID(aluRevisionLink.LinkTypeGUID);
            ulbRevisionLink.SetData(aluRevisionLink.Data);
            ulbRevisionLink.SetCreatedByGUID(aluRevisionLink.CreatedByGUID);
            ulbRevisionLink.SetCreatedByName(aluRevisionLink.CreatedByName);
            ulbRevisionLink.ClearParameters(); // wireshark had shown the new Ulb converting creates the standard parameters on ItemRevisionLink with empty values. For this reason we are clearing them.
            // Link parameters are copied as HRID and text value only, with no numeric parsing,
            // unlike revision parameters.
            foreach (var folderParameter in aluRevisionLink.LinkParameters)
            {
                ulbRevisionLink.SetParameter(folderParameter.HRID, folderParameter.ParameterValue);
            }

            return ulbRevisionLink;
        }

        public static IULB_ItemRevisionLink ToUlb(this Melnotro.Sdk.DxpAppServer.VaultItemRevisionLink vaultItemRevisionLink)
        {
            // This is a workaround used while cast from VaultObject to ALU_Object not working in obstacle.cs right now.
            Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_Object obj = new Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_ItemRevisionLink();
            // obj starts as a new ALU_ItemRevisionLink that CastToALU fills by reference. If the
            // call leaves obj as some other ALU type, the as-cast below yields null and the ALU
            // converter returns null.
            vaultItemRevisionLink.CastToALU(ref obj);

            return ToUlb(obj as Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_ItemRevisionLink);
        }

        public static IULB_Folder ToUlb(this Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_Folder infoAluFolder)
        {
            if (edesignDataServer == null || infoAluFolder == null)
            {
                return null;
            }

            var folder = edesignDataServer.CreateFolder();
            folder.SetGUID(infoAluFolder.GUID);
            folder.SetHRID(infoAluFolder.HRID);
            folder.SetCreatedByGUID(infoAluFolder.CreatedByGUID);
            folder.SetCreatedByName(infoAluFolder.CreatedByName);
            folder.SetDescription(infoAluFolder.Description);
            folder.SetParentFolderGUID(infoAluFolder.ParentFolderGUID);
            folder.SetFolderTypeGUID(infoAluFolder.FolderTypeGUID);
            folder.SetIsShared(infoAluFolder.IsShared);
            folder.RemoveAllParameters(); // wireshark had shown the new Ulb converting creates the standard parameters on Folder with empty values. For this reason we are clearing them.
            foreach (var folderParameter in infoAluFolder.FolderParameters)
            {
                // Folder parameters are built as separate factory objects that carry their own
                // GUIDs, creator and default value, rather than being set as HRID/value pairs like
                // revision parameters.
                var ulbFolderParameter = edesignDataServer.CreateFolderParameter();
                ulbFolderParameter.SetFolderGUID(folderParameter.FolderGUID);
                ulbFolderParameter.SetGUID(folderParameter.GUID);
                ulbFolderParameter.SetHRID(folderParameter.HRID);
                ulbFolderParameter.SetCreatedByGUID(folderParameter.CreatedByGUID);
                ulbFolderParameter.SetCreatedByName(folderParameter.CreatedByName);
                ulbFolderParameter.SetDefaultValue(folderParameter.DefaultValue);
                folder.AddFolderParameter(ulbFolderParameter);
            }

            return folder;
        }

        public static IULB_LifeCycleState ToUlb(this Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_LifeCycleState lifeCycleState)
        {
            if (edesignDataServer == null || lifeCycleState == null)
            {
                return null;
            }

            // Life cycle states carry no parameters, so this converter has no clearing step and no
            // parameter loop.
            var lfcState = edesignDataServer.CreateLifeCycleState();
            lfcState.SetGUID(lifeCycleState.GUID);
            lfcState.SetHRID(lifeCycleState.HRID);
            lfcState.SetCreatedByGUID(lifeCycleState.CreatedByGUID);
            lfcState.SetCreatedByName(lifeCycleState.CreatedByName);
            lfcState.SetDescription(lifeCycleState.Description);
            lfcState.SetColor(lifeCycleState.Color);
            lfcState.SetTextColor(lifeCycleState.TextColor);
            lfcState.SetDefinitionGUID(lifeCycleState.LifeCycleDefinitionGUID);
            lfcState.SetStageGUID(lifeCycleState.LifeCycleStageGUID);
            lfcState.SetIsApplicable(lifeCycleState.IsApplicable);
            lfcState.SetIsInitialState(lifeCycleState.IsInitialState);
            return lfcState;
        }

        public static IULB_Folder ToUlb(this Melnotro.Sdk.DxpAppServer.VaultFolder vaultFolder)
        {
            // This is a workaround used while cast from VaultObject to ALU_Object not working in obstacle.cs right now.
            Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_Object obj = new Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_Folder();
            // Same pattern as the VaultItemRevisionLink overload: fill a fresh ALU_Folder, then
            // convert it. A different resulting type gives null.
            vaultFolder.CastToALU(ref obj);

            return ToUlb(obj as Melnotro.Sdk.DxpAppServer.VaultServiceProxy.ALU_Folder);
        }

        private static bool TryParseDouble(string value, out double doubleValue)
        {
            // Null or empty input gives false with 0, so the caller stores the parameter as text
            // only.
            if (string.IsNullOrEmpty(value))
            {
                doubleValue = 0;
                return false;
            }

            // Commas become dots and the invariant culture is used, so "3,3" and "3.3" both parse
            // to 3.3 whatever the machine's locale. NumberStyles.Any also accepts surrounding
            // spaces, a sign and exponents such as "1e-3".
            return double.TryParse(value.Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue);  
        }
    }
}
