/*
 * Writes a component into a new library file at a VFS address.
 */
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.IO;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class SchLibQuickWriter
    {
        /// <summary>
        /// A new library object with the owner library's object id receives a replica of the
        /// component; eSchLib is used when the component has no library owner. The library is saved
        /// to the cache path for vfsAddress, and that file is then copied to vfsAddress. If the
        /// component is the owner's current one, its primitives are moved back from the editor and
        /// the owner's folder, lifecycle, revision-naming and vault GUIDs are copied. Returns
        /// silently if the created object is not a SchLib.
        /// </summary>
        public static void SaveComponentToLibrary(ISchComponent component, string vfsAddress)
        {
            ISchLib? componentParentSchLib = component.GetOwnerDocumentExt() as ISchLib;
            SchLib? schLibrary = ObjectsFactory.Instance.CreateObjectById(componentParentSchLib?.GetState_ObjectId() ?? TObjectId.eSchLib, default(TExtendedObjectId)) as SchLib;

            if (schLibrary == null)
            {
                return;
            }

            Boolean bComponentOpenedForEditing = false;
            if (componentParentSchLib != null)
            {
                if (component == componentParentSchLib.GetState_CurrentSchComponent())
                {
                    componentParentSchLib.TransferComponentsPrimitivesBackFromEditor();
                    schLibrary.SetState_FolderGUID(componentParentSchLib.GetState_FolderGUID());
                    schLibrary.SetState_LifeCycleDefinitionGUID(componentParentSchLib.GetState_LifeCycleDefinitionGUID());
                    schLibrary.SetState_RevisionNamingSchemeGUID(componentParentSchLib.GetState_RevisionNamingSchemeGUID());
                    schLibrary.SetState_ReleaseVaultGUID(componentParentSchLib.GetState_ReleasevaultGUID());
                    bComponentOpenedForEditing = true;
                }
            }

            // Display options are copied whenever a library owner exists, whether or not the
            // component is being edited.
            if (componentParentSchLib != null)
            {
                schLibrary.SetState_AlwaysShowCD(componentParentSchLib.GetState_AlwaysShowCD());
                schLibrary.SetState_ShowHiddenPins(componentParentSchLib.GetState_ShowHiddenPins());
            }

            var schComponent = component.I_Replicate_SetOriginal() as ISchComponent;

            schLibrary.AddComponent(schComponent);

            string cachedFilePath = string.Empty;
            SchDataModel.Instance.Helper.FileCache_CacheDDBLibraryDocument(vfsAddress, ref cachedFilePath);

            try
            {
                schLibrary.SaveToFile(cachedFilePath);
            }
            finally
            {
                // The primitives are moved back to the editor even when saving throws.
                if (bComponentOpenedForEditing)
                {
                    componentParentSchLib.TransferComponentsPrimitivesToEditor();
                }
            }

            // File.Copy without the overwrite flag throws IOException if a file already exists at
            // vfsAddress.
            File.Copy(cachedFilePath, vfsAddress);
        }
    }
}
