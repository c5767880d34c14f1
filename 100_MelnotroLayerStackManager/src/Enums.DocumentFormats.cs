/*
 * Declares serialization, stack type and export format enums across two namespaces; LayerStackType
 * has no explicit numbers, so BoardLayerStack is 0 and BoardRegionLayerStack is 1.
 */
namespace Melnotro.LayerStackManager
{
    public enum StackupDocumentSerializationFormat
    {
        Xml = 0,

        KeyValueList = 1,

        XmlExt = 2,
    };

    public enum LayerStackType
    {
        BoardLayerStack,
        BoardRegionLayerStack
    }
}

namespace Melnotro.LayerStackManager.DataModel.Documents
{
    public enum DocumentExportFormat
    {
        Csv = 0,
        Simbeor = 1
    }
}
