using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.SupplyChain.Views;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// The settings a special section gives its columns: whether a column may be shown, and how a
/// row's cell is marked.
/// </summary>
public interface IColumnSettingsSource
{
    bool GetVisible(BomColumn column);
    AttentionLevel GetAttentionLevel(BomItem bomItem);
}
