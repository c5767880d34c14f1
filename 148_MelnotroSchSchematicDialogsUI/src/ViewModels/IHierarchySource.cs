/*
 * Implemented by grid rows whose detail expansion is stored in ShowDetail.
 */
namespace Melnotro.Sch.SchematicDialogs.UI.ViewModels;

public interface IHierarchySource
{
    bool ShowDetail { get; set; }
}
