/*
 * Marks an item whose selection state can be read and set.
 */
namespace Melnotro.Edp.Search.Common.View.Abstractions;

public interface ISelectable
{
    bool IsSelected { get; set; }
}
