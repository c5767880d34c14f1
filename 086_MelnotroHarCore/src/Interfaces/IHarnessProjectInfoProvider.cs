using System.Collections.Generic;
using Melnotro.Har.Core.Project;

namespace Melnotro.Har.Core.Interfaces;


/// <summary>
/// Provider with public API to manage harness project documents.
/// </summary>
public interface IHarnessProjectInfoProvider
{
    /// <summary>
    /// Returns the list of all documents info in the project (<see cref="HarnessDocumentInfo"/>).
    /// </summary>
    List<HarnessDocumentInfo> GetDocumentInfoList();

    /// <summary>
    /// Returns the list of existing documents info in the project (<see cref="HarnessDocumentInfo"/>).
    /// </summary>
    List<HarnessDocumentInfo> GetExistingDocumentInfoList();
}
