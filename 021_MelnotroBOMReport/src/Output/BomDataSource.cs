namespace Melnotro.BOM.Output
{
    /// <summary>
    /// Where an output job takes its BOM from: the whole project or one (schematic) document.
    /// </summary>
    public enum BomDataSource
    {
        Project,
        Document,

        // The output configuration's name for a single document's data.
        Schematic = Document
    }
}
