/*
 * A command that points a harness wire break at a library part by copying five identifying strings
 * onto it: the vault, item and revision GUIDs, the design item id and the source library name.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWireBreakPartNumberCommand : EditObjectCommand
    {
        /// <summary>
        /// The values are captured at construction and copied unchanged at Execute, so null or
        /// empty strings are passed through as given.
        /// </summary>
        private string VaultGUID { get; }
        private string ItemGUID { get; }
        private string RevisionGUID { get; }
        private string DesignItemId { get; }
        private string SourceLibraryName { get; }

        /// <inheritdoc cref="SetHarnessWireBreakPartNumberCommand" />
        public SetHarnessWireBreakPartNumberCommand(Layer2Id wireBreakId, string vaultGuid, string itemGuid, string revisionGuid, string designItemId, string sourceLibraryName) : base(wireBreakId)
        {
            VaultGUID = vaultGuid;
            ItemGUID = itemGuid;
            RevisionGUID = revisionGuid;
            DesignItemId = designItemId;
            SourceLibraryName = sourceLibraryName;
        }
        /// <inheritdoc/>
        public override void Execute(ModelEditHandler modelEditHandler)
        {
            // The five values are written only when the id resolves to a HarnessWireBreak.
            // Otherwise none of them are written.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWireBreak harnessWireBreak)
            {
                harnessWireBreak.VaultGUID = VaultGUID;
                harnessWireBreak.ItemGUID = ItemGUID;
                harnessWireBreak.RevisionGUID = RevisionGUID;
                harnessWireBreak.DesignItemId = DesignItemId;
                harnessWireBreak.SourceLibraryName = SourceLibraryName;
            }
        }
    }
}
