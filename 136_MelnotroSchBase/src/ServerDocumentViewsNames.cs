/*
 * View name strings; the properties panel name starts with upper-case "SCH".
 */
namespace Melnotro.Sch.Base;

public static class ServerDocumentViewsNames
{
    public const string SchGraphicalEditor = "SchGraphicalEditor";
    public const string SchInteractivePropertiesPanelView = "SCHInteractivePropertiesPanelView";
}
