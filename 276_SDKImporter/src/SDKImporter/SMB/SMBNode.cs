using System.Collections.Generic;

namespace SDKImporter.SMB
{
    /// <summary>
    /// A block of an SMB file as the loader reads it: its name (the "$..." or "Lex..." line before
    /// its "{", empty when it has none), its data rows (each line split at its spaces) and its
    /// child blocks, in file order.
    /// </summary>
    internal class SMBNode
    {
        public string Name { get; set; }

        public List<string[]> Data { get; } = new List<string[]>();

        public List<SMBNode> Childs { get; } = new List<SMBNode>();
    }
}
