/*
 * Sheet entry for a sheet symbol record. Its FileName and SheetNumber values are each split at
 * semicolons into parallel lists; DocumentStructure reads these by index to create one child per
 * referenced document. CrossProbe shows the parent document, opening it if asked to, and then
 * sends a cross-probe command that names the symbol's schematic designator.
 */
using System;
using System.Linq;
using EDP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using DXP;
using WS_Interfaces;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SheetSymbolStructure : SheetStructure
    {
        public SheetSymbolStructure()
        {
            fRefDocNames = new TStringList();
            fRefDocSheetNumbers = new TStringList();
            FDesignator = string.Empty;
            FSchDesignator = string.Empty;
            fRefFileName = string.Empty;
            fRefFileSheetNumber = string.Empty;
            FParentDocPath = string.Empty;
            FSymbolObjectKind = string.Empty;
            FDesignItemId = string.Empty;
            FSourceLibraryName = string.Empty;
            FRevisionGUID = string.Empty;
            FItemGUID = string.Empty;
            FVaultGUID = string.Empty;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new SheetSymbolStructureAdapter(this);
        }

        /// <summary>
        /// Returns 155 when the object kind matches entry 117 of StringsForObjects, and 13
        /// otherwise.
        /// </summary>
        public override int GetImageIndex()
        {
            if (StringUtils.SameText(FSymbolObjectKind, WMBasicTypes.StringsForObjects[117]))
            {
                return 155;
            }
            return 13;
        }

        public override string GetDesignator()
        {
            return FDesignator;
        }

        public override string GetTargetPath()
        {
            return fRefFileName;
        }

        /// <summary>
        /// Returns quietly when the parent path is not an existing file. If the document is not
        /// loaded, onlyIfOpen makes the method return without any effect; otherwise the document is
        /// opened. The notify command is sent even if opening returned null. Example: designator
        /// "U1" with parent "...\Top.SchDoc" sends
        /// "PrimaryId=U1|Kind=NETLISTOBJECT|ObjectKind=Sheet Symbol|TargetFilename=Top.SchDoc".
        /// </summary>
        public override void CrossProbe(bool onlyIfOpen)
        {
            if (!System.IO.File.Exists(FParentDocPath))
            {
                return;
            }
            string documentKindFromDocumentPath = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(FParentDocPath);
            IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(FParentDocPath);
            if (serverDocument == null)
            {
                if (onlyIfOpen)
                {
                    return;
                }
                serverDocument = DXP.GlobalVars.Client.OpenDocument(documentKindFromDocumentPath, FParentDocPath);
            }
            if (serverDocument != null)
            {
                DXP.GlobalVars.Client.ShowDocument(serverDocument);
            }
            string aMessageParameterString = "PrimaryId=" + FSchDesignator + "|Kind=NETLISTOBJECT|ObjectKind=Sheet Symbol|TargetFilename=" + System.IO.Path.GetFileName(FParentDocPath);
            DXP.Utils.MessageRouterSendCommandToModule("SCH:CrossProbeNotify", aMessageParameterString, DXP.GlobalVars.Client.GetCurrentView());
        }

        /// <summary>
        /// Each call replaces the list of referenced names.
        /// </summary>
        public void SetRefFileName(string name)
        {
            fRefFileName = name;
            fRefDocNames.Clear();
            ParseSheetSymbolFileValue(fRefFileName, fRefDocNames);
        }

        /// <summary>
        /// Splits at ';' and trims each part. "a;;b" gives "a", "" and "b". A trailing separator
        /// adds nothing, and blank input adds nothing.
        /// </summary>
        private static void ParseSheetSymbolFileValue(string value, TStringList fileValues)
        {
            string remaining = value.Trim();
            while (!string.IsNullOrEmpty(remaining))
            {
                string entry = remaining;
                int separatorIndex = remaining.IndexOf(";");
                if (separatorIndex >= 0)
                {
                    entry = entry.Substring(0, separatorIndex).Trim();
                    remaining = remaining.Substring(separatorIndex + 1, remaining.Length - (separatorIndex + 1)).Trim();
                }
                else
                {
                    remaining = string.Empty;
                }
                fileValues.Add(entry);
            }
        }

        public void SetRefFileSheetNumber(string sheetNumber)
        {
            fRefFileSheetNumber = sheetNumber;
            fRefDocSheetNumbers.Clear();
            ParseSheetSymbolFileValue(fRefFileSheetNumber, fRefDocSheetNumbers);
        }

        public int GetRefDocNameCount()
        {
            return fRefDocNames.Count;
        }

        /// <summary>
        /// An index out of range gives an empty string instead of throwing, which keeps index reads
        /// paired with the sheet-number list safe.
        /// </summary>
        public string GetRefDocName(int index)
        {
            if (index >= 0 && index < fRefDocNames.Count)
            {
                return fRefDocNames.Strings[index];
            }
            return string.Empty;
        }

        public string GetRefDocSheetNumber(int index)
        {
            if (index >= 0 && index < fRefDocSheetNumbers.Count)
            {
                return fRefDocSheetNumbers.Strings[index];
            }
            return string.Empty;
        }

        public string FDesignator { get; set; }

        public string FSymbolObjectKind { get; set; }

        public string FParentDocPath { get; set; }

        public string FSchDesignator { get; set; }

        public string FDesignItemId { get; set; }

        public string FSourceLibraryName { get; set; }

        public string FRevisionGUID { get; set; }

        public string FItemGUID { get; set; }

        public string FVaultGUID { get; set; }

        private string fRefFileName;

        private string fRefFileSheetNumber;

        private TStringList fRefDocNames;

        private TStringList fRefDocSheetNumbers;
    }
}
