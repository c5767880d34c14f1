/*
 * Lists layer stack document formats as bytes. Xml and XmlExtended are aliases for values 0 and 1.
 */
namespace RT_PCB
{
    public enum TLayerStackDocumentFormat : byte
    {
        lsd_XmlDefault = 0,
        lsd_XmlExtended = 1,
        eLayerStackDocFormat_Native = 2,
        Xml = lsd_XmlDefault,
        XmlExtended = lsd_XmlExtended,
    }
}
