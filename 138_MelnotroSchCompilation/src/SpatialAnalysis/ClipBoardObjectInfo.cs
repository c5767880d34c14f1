/*
 * Immutable value pairing a schematic data object with two string identifiers, one labelled
 * original and one temporary, all fixed by the constructor.
 */
using RT_SchDataModel;

namespace Melnotro.Sch.Compilation.SpatialAnalysis
{
    public struct ClipBoardObjectInfo
    {
        public ISchDataObject DataObject { get; }
        public string OriginalUniqueId { get; }
        public string TemporaryUniqueId { get; }

        public ClipBoardObjectInfo(ISchDataObject dataObject, string originalUniqueId, string temporaryUniqueId)
        {
            this.DataObject = dataObject;
            this.OriginalUniqueId = originalUniqueId;
            this.TemporaryUniqueId = temporaryUniqueId;
        }
    }
}
