/*
 * Event data for server documents: a validation result with file name and kind, and vault, item
 * and revision GUIDs used for linking.
 */
using System;

namespace CMPTEditor.Source_Code
{
    public class ServerDocumentEventArgs : EventArgs
    {
        public bool IsValid { get; set; }
        public string FileName { get; set; }
        public string ArgKind { get; set; }
    }

    public class ServerDocumentLinkToVaultEventArgs : EventArgs
    {
        public string VaultGUID { get; set; }
        public string ItemGUID { get; set; }
        public string RevisionGUID { get; set; }
    }
}
