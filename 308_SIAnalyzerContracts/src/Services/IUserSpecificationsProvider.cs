using System;
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Contracts.Services;

/// <summary>
/// Provides access to the user SimSpecifications.
/// </summary>
public interface IUserSpecificationsProvider
{
    /// <summary>
    /// Raised when the user specification is changed.
    /// </summary>
    event EventHandler UserSpecificationsChanged;
    /// <summary>
    /// Saves user specifications to storage.
    /// </summary>
    void SaveUserSpecifications(ISimSpecificationDataModel[] specifications);

    /// <summary>
    /// Reads user specifications from storage.
    /// </summary>
    IEnumerable<ISimSpecificationDataModel> ReadUserSpecifications();

    /// <summary>
    /// Releases what the provider holds, such as storage handles and event subscriptions. After
    /// this call, UserSpecificationsChanged should not be expected to fire and no further reads or
    /// saves should be made.
    /// </summary>
    void Dispose();
}
