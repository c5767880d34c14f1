/*
 * Event data naming a chosen vault by its GUID and HRID strings.
 */
using System;

namespace CMPTEditor.CustomEventArgs
{
    public class VaultSelectedEventArgs : EventArgs
    {
        public string VaultGuid { get; set; }
        public string VaultHRID { get; set; }
    }
}
