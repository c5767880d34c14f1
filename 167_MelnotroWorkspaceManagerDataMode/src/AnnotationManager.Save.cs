/*
 * Writes the project's annotation records as section-and-key text: seven numbered keys per
 * designator record, then the sheet number order, method and three keys per sheet record, then
 * original and override pairs per net record. The lines go to a temporary file first, which is
 * either copied into the open text document or handed to DXP.FileOwnership.MoveTempFile with the
 * annotation file's path.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnotro.WorkspaceManager.Core;
using RT_Text;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The annotation file written (its callers save after a unique id change, and the project's
    /// adapter saves it): the designator, sheet number and net name records under the sections
    /// and keys LoadFromAnnotationFile reads, numbered from 0. An annotation document open in the
    /// client takes the text (as a user edit would); otherwise the file is replaced.
    /// </summary>
    internal partial class AnnotationManager
    {
        public void SaveToAnnotationFile(string aProjectPath)
        {
            EnsureFileLoaded();
            var lines = new List<string> { "[" + DesignatorManagerSection + "]" };
            // The record index is appended to each key, so record 2's unique id line is
            // KeyUniqueID + "2=" + its id, and all seven keys of one record share that index.
            for (int i = 0, cnt = DesignatorRecordCount; i < cnt; i++)
            {
                DesignatorRecord record = DesignatorRecords(i);
                lines.Add(KeyLogicalDesignator + i + "=" + record.LogicalDesignator);
                lines.Add(KeyLogicalPartID + i + "=" + record.LogicalPartID);
                lines.Add(KeyDocumentName + i + "=" + record.DocumentName);
                lines.Add(KeyChannelName + i + "=" + record.ChannelName);
                lines.Add(KeyUniqueID + i + "=" + record.UniqueID);
                lines.Add(KeyPhysicalDesignator + i + "=" + record.PhysicalDesignator);
                // The lock flag is written as 1 or 0.
                lines.Add(KeyPhysicalDesignatorLocked + i + "=" + (record.PhysicalDesignatorLocked ? "1" : "0"));
            }
            // A blank line closes each section before the next header.
            lines.Add(string.Empty);
            lines.Add("[" + SheetNumberManagerSection + "]");
            // The enum's integer value indexes the string table, so each order and method value
            // needs an entry there.
            lines.Add(KeySheetNumberOrder + "=" + WMBasicTypes.SheetNumberOrderStrings[(int)SheetNumberOrder]);
            lines.Add(KeySheetNumberMethod + "=" + WMBasicTypes.SheetNumberMethodStrings[(int)SheetNumberMethod]);
            for (int i = 0, cnt = SheetNumberRecordCount; i < cnt; i++)
            {
                SheetNumberRecord record = SheetNumberRecords(i);
                lines.Add(KeyDocumentName + i + "=" + record.DocumentName);
                lines.Add(KeyUniqueIDPath + i + "=" + record.UniqueIDPath);
                lines.Add(KeySheetNumber + i + "=" + record.SheetNumber);
            }
            lines.Add(string.Empty);
            lines.Add("[" + NetNameManagerSection + "]");
            // Net records have no index of their own: a counter numbers them from 0 in the
            // dictionary's enumeration order.
            int n = 0;
            foreach (KeyValuePair<string, string> net in fNetRecords)
            {
                lines.Add(KeyOriginalNetName + n + "=" + net.Key);
                lines.Add(KeyOverrideNetName + n + "=" + net.Value);
                n++;
            }

            string tmpFile = Path.GetTempFileName();
            // Encoding.UTF8 makes File.WriteAllLines start the file with a byte-order mark.
            File.WriteAllLines(tmpFile, lines, Encoding.UTF8);
            string annotationFile = GetAnnotationFilePath(aProjectPath);
            if (DXP.GlobalVars.Client.GetDocumentByPath(annotationFile) is ITextDocument textDoc)
            {
                TransferFileToTextContent(tmpFile, textDoc);
                // Only this path deletes the temp file; on the other path MoveTempFile is given
                // it.
                File.Delete(tmpFile);
            }
            else
            {
                DXP.FileOwnership.MoveTempFile(tmpFile, annotationFile);
            }
        }
    }
}
