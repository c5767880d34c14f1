/*
 * Holds the identifiers and file details of one datasheet link, and renders them as pipe-separated
 * key=value text: a short form for the open command and a full form for ToString.
 */
namespace Plugins.RevisionAspects.Datasheet.Wpf
{
    public class ItemLinkParameters
    {
        public string GUID { get; set; }
        public string VaultGUID { get; set; }
        public string ItemGUID { get; set; }
        public string ItemLinkGUID { get; set; }
        public string FileName { get; set; }
        public string FileHash { get; set; }
        public string FileSize { get; set; }
        public string FileCaption { get; set; }
        public string State { get; set; }

        public string FormatCommandParameter()
        {
            // Example: VaultGUID V, ItemGUID I, FileName spec.pdf and caption spec give
            // VaultGUID=V|ItemGUID=I|FileName=spec.pdf|Caption=spec; a null property renders as
            // empty.
            return $"VaultGUID={VaultGUID}|ItemGUID={ItemGUID}|FileName={FileName}|Caption={FileCaption}";
        }

        public override string ToString()
        {
            return $"GUID={GUID}|VaultGUID={VaultGUID}|ItemGUID={ItemGUID}|ItemLinkGUID={ItemLinkGUID}|FileName={FileName}|FileHash={FileHash}|FileSize={FileSize}|State={State}|Caption={FileCaption}";
        }
    }
}
