/*
 * How a page gets its size: custom, standard, or from a template.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page
{
    public enum PageSizingMode
    {
        CustomSize,
        StandardSize,
        FromTemplate
    }
}
