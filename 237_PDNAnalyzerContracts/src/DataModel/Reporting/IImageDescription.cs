using System;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel.Reporting;

/// <summary>
/// Image entry for a report; FullFilePath and ReportRelativeFilePath are filled in at different
/// stages.
/// </summary>
public interface IImageDescription
{
    /// <summary>Данные для блоба</summary>
    Guid Id { get; }

    /// <summary>Данные для блоба</summary>
    UserDefinedImageSource SourceType { get; }

    /// <summary>Данные для блоба</summary>
    object? Source { get; }

    /// <summary>Данные для блоба</summary>
    string? CustomName { get; }

    /// <summary>
    /// Конечный Путь к файлу картинки. Вычисляется непосредственно перед рендерингом документа(перед добавлением в документ картинки)
    /// </summary>
    string? FullFilePath { get; set; }

    /// <summary>Путь для отчета. Указыается в отчете для картинки. Вычисляется во время создания отчета</summary>
    string? ReportRelativeFilePath { get; set; }

    /// <summary>Данные для блоба</summary>
    ReportImageClearType ClearType { get; }

    /// <summary>Описание для отчета.</summary>
    string? Description { get; }
}
