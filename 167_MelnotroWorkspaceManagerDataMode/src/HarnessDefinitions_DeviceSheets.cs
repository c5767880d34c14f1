using TDuplicates = DXP.Types.TDuplicates;
using System.IO;
using System.Collections.Generic;
using DXP;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Harness definitions from .Harness files in a folder. dupAccept lets several non-equivalent
    /// definitions share an ID in the main list.
    /// </summary>
    internal class HarnessDefinitions_DeviceSheets : HarnessDefinitions_Abstract
    {
        private string fDeviceSheetsFolderPath;
        private bool fRecursive;

        public HarnessDefinitions_DeviceSheets(string aDeviceSheetFolderPath, bool aRecursive)
        {
            Duplicates = TDuplicates.dupAccept;
            fDeviceSheetsFolderPath = aDeviceSheetFolderPath;
            fRecursive = aRecursive;
        }

        /// <summary>
        /// Adds the newcomer unless an equivalent definition with the same ID already exists. The
        /// walk starts at the found index and scans only the adjacent run of equal IDs. Note that
        /// the first non-equivalent one triggers an add.
        /// </summary>
        public override void RegisterDefinition(HarnessDefinition aHarnessDefinition)
        {
            string harnessID = aHarnessDefinition.HarnessID;
            int index = 0;

            if (Find(harnessID, ref index))
            {
                HarnessDefinition existingDefinition = HarnessDefinition_ByIndex(index);
                while (existingDefinition != null)
                {
                    if (StringUtils.SameText(existingDefinition.HarnessID, harnessID))
                    {
                        if (!HarnessUtils.HarnessDescriptorsAreEquivalent(aHarnessDefinition, existingDefinition))
                        {
                            AddObject(harnessID, aHarnessDefinition);
                            return;
                        }
                        else
                        {
                            index++;
                            existingDefinition = HarnessDefinition_ByIndex(index);
                        }
                    }
                    else
                        return;
                }
            }
            else
            {
                AddObject(harnessID, aHarnessDefinition);
            }
        }

        public override void LoadHarnessDefinitions()
        {
            LoadHarnessDefinitions_InFolder(fDeviceSheetsFolderPath, fRecursive);
        }

        public override string GetState_Name()
        {
            return fDeviceSheetsFolderPath;
        }

        /// <summary>
        /// Every folder level builds and registers its own list, so subfolder definitions are
        /// registered before those of their parent.
        /// </summary>
        private void LoadHarnessDefinitions_InFolder(string aDeviceSheetFolderPath, bool aRecursive)
        {
            var harnessDefinitionsList = new List<HarnessDefinition>();

            foreach (string objectPath in RtUtils.GetFolderFiles(aDeviceSheetFolderPath))
            {
                // The non-short-circuit & evaluates Directory.Exists even when the search is not
                // recursive. A directory that is not recursed into is still checked by extension.
                if (Directory.Exists(objectPath) & aRecursive)
                {
                    //recursive call
                    LoadHarnessDefinitions_InFolder(objectPath, aRecursive);
                }
                else if (StringUtils.SameText(Path.GetExtension(objectPath), ".Harness"))
                {
                    LoadHarnessFile_FromPath(objectPath, harnessDefinitionsList);
                }
            }

            RegisterAllHarnessDefinitions(harnessDefinitionsList);
            harnessDefinitionsList = null;
        }

        private void LoadHarnessFile_FromPath(string aFilePath,
            List<HarnessDefinition> aHarnessDefinitionsList)
        {
            TStringList definitionStrings = new TStringList();

            try
            {
                definitionStrings.LoadFromFile(aFilePath);
            }
            catch (IOException)
            {
                return;
            }

            for (int i = 0, n = definitionStrings.Count; i < n; i++)
            {
                string definitionString = definitionStrings[i];
                // There is no owning document, so these definitions have a null OwnerDocument.
                LoadHarnessDefinition(definitionString, null, aHarnessDefinitionsList, i + 1);
            }
            definitionStrings = null;
        }

        protected void RegisterAllHarnessDefinitions(List<HarnessDefinition> aHarnessDefinitionsList)
        {
            for (int i = 0, n = aHarnessDefinitionsList.Count; i < n; i++)
                RegisterDefinition(aHarnessDefinitionsList[i]);
        }
    }
}
