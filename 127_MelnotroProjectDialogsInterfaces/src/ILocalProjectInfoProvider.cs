using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Enums;

namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// Локальный провайдер информации о проекте.
/// </summary>
public interface ILocalProjectInfoProvider
{
    /// <summary>
    /// Получение информации о проекте по заданному пути.
    /// </summary>
    /// <param name="path">Расположение проекта.</param>
    /// <returns></returns>
    ProjectFileContents GetInfo(string path);

    /// <summary>
    /// Получение расширения проекта по типу.
    /// </summary>
    /// <param name="type">Тип проекта.</param>
    /// <returns></returns>
    string GetProjectExtensionByType(ProjectType type);
}
