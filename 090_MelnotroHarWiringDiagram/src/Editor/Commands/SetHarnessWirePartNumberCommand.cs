/*
 * A command that points a harness wire at a library part by copying the vault, item and revision
 * GUIDs, the design item id and the source library name onto it. The library name is stored in two
 * forms.
 */
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Extensions;

namespace Melnotro.Har.WiringDiagram.Editor.Commands
{
    public class SetHarnessWirePartNumberCommand : EditObjectCommand
    {
        private string VaultGUID { get; }
        private string ItemGUID { get; }
        private string RevisionGUID { get; }
        private string DesignItemId { get; }
        private string SourceLibraryName { get; }

        /// <inheritdoc cref="SetHarnessWirePartNumberCommand" />
        public SetHarnessWirePartNumberCommand(Layer2Id wireId, string vaultGuid, string itemGuid, string revisionGuid, string designItemId, string sourceLibraryName) : base(wireId)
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
            // All the values are written only when the id resolves to a HarnessWire. Otherwise
            // none of them are written.
            if (modelEditHandler.GetObject(CoreCanvasObjectId) is HarnessWire harnessWire)
            {
                harnessWire.VaultGUID = VaultGUID;
                harnessWire.ItemGUID = ItemGUID;
                harnessWire.RevisionGUID = RevisionGUID;
                harnessWire.DesignItemId = DesignItemId;
                // SourceLibraryName receives the name after it passes through ToLayer2String,
                // while SourceLibraryFullName on the next line keeps the string exactly as it was
                // given.
                harnessWire.SourceLibraryName = SourceLibraryName.ToLayer2String();
                harnessWire.SourceLibraryFullName = SourceLibraryName;
            }
        }
    }
}
