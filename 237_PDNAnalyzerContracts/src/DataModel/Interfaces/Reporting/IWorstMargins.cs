namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Reporting;

/// <summary>
/// Представляет внутренее описание информации для вывода в отчете одной строки из таблицы «Worst Margins».
/// </summary>
public interface IWorstMargins
{
    /// <summary>
    /// Text description of what margin kind this row holds.
    /// </summary>
    string MarginType { get; }

    string Value { get; }

    string Passed { get; }
}
