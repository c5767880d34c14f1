/*
 * Three kinds of specification status; Differ is the zero, default value.
 */
namespace SIAnalyzer.UI.ViewModels;

public enum SpecificationStatus
{
    Differ,
    Added,
    Removed
}
