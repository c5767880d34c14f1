/*
 * Builds logical components from library-interface entries and copies library metadata from one
 * component to another. CreateComponent first asks the library interface for the source library
 * name and database table name. If the interface is absent or the lookup fails, it returns null
 * before loading anything. Otherwise it delegates to the integrated-library creator and attaches
 * DesignItemId, SourceLibraryName, DatabaseTableName, and, for managed items, VaultGUID and
 * ItemGUID. TryCopyComponent copies the comment and whichever of those five parameters the source
 * holds.
 */
using System;
using Melnotro.Designer.SystemDesign.External.LibraryInterface;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using LogicalImplementations = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using RT_Library;
using RT_LibraryInterface;
using Component = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components.Component;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.LibraryInterface
{
    internal static class ComponentCreator
    {
        internal static LogicalImplementations.Component CreateComponent(Func<int, Component> componentFactory, TLibIdentifierKind libraryIdentifierKind, string libraryIdentifier, string designItemId, string itemGuid, bool isManaged, Func<int> genericGetId = null, Func<int> getComponentId = null)
        {
            // The generic supplier defaults to ID 0, and the component-ID supplier falls back to
            // it, so one supplier then serves both.
            if(genericGetId == null)
                genericGetId = () => 0;
            if (getComponentId == null)
                getComponentId = genericGetId;

            ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();
            if(libraryInterface == null)
               return null;

            // The two out values found here are used only after the component has been created
            // successfully.
            if(!libraryInterface.FindLibraryInformation(libraryIdentifierKind, libraryIdentifier, designItemId, out string sourceLibraryName, out string databaseTableName))
               return null;

            var component = IntegratedLibrary.ComponentCreator.CreateComponent(componentFactory, libraryIdentifierKind, libraryIdentifier, designItemId, genericGetId, getComponentId);
            if (component != null)
            {
                ParametrizedObjectHelper.AddParameter(component, "DesignItemId", designItemId, genericGetId);
                // Only the file-name part of the library path is stored.
                ParametrizedObjectHelper.AddParameter(component, "SourceLibraryName", Melnotro.Designer.SystemDesign.Helpers.PathHelper.GetFileName(sourceLibraryName), genericGetId);
                ParametrizedObjectHelper.AddParameter(component, "DatabaseTableName", databaseTableName, genericGetId);

                if (isManaged)
                {
                    // For managed items the library identifier itself is stored as VaultGUID.
                    ParametrizedObjectHelper.AddParameter(component, "VaultGUID", libraryIdentifier, genericGetId); 
                    ParametrizedObjectHelper.AddParameter(component, "ItemGUID", itemGuid, genericGetId);
                }
            }

            return component;
        }

        internal static void TryCopyComponent(LogicalImplementations.Component source, LogicalImplementations.Component target, Func<int> genericGetId)
        {
            // A null source leaves the target unchanged.
            if(source == null)
                return;

            target.Comment = source.Comment;

            string designItemId = source.GetParameterValue("DesignItemId");
            string sourceLibraryName = source.GetParameterValue("SourceLibraryName");
            string databaseTableName = source.GetParameterValue("DatabaseTableName");
            string vaultGUID = source.GetParameterValue("VaultGUID");
            string itemGUID = source.GetParameterValue("ItemGUID");

            // A null value is skipped, so parameters the source lacks are not added to the target;
            // empty strings are still copied.
            if (designItemId != null)
                ParametrizedObjectHelper.AddParameter(target, "DesignItemId", designItemId, genericGetId);
            if (sourceLibraryName != null)
                ParametrizedObjectHelper.AddParameter(target, "SourceLibraryName", sourceLibraryName, genericGetId);   
            if (databaseTableName != null)
                ParametrizedObjectHelper.AddParameter(target, "DatabaseTableName", databaseTableName, genericGetId);         
            if (vaultGUID != null)
                ParametrizedObjectHelper.AddParameter(target, "VaultGUID", vaultGUID, genericGetId);  
            if (itemGUID != null)
                ParametrizedObjectHelper.AddParameter(target, "ItemGUID", itemGUID, genericGetId);       
        }
    }
}
