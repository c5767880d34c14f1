using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// A column set the column picker edits: the columns it can show and the ones chosen, in order.
/// </summary>
public interface IConfigurableColumnSet
{
    IEnumerable<IColumn> GetAvailableColumns();
    IReadOnlyList<IColumn> ChosenColumns { get; set; }
}
