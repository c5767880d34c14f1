/*
 * Lets a consumer check whether applying is allowed, be notified when that changes, and fetch
 * specifications, which may be null.
 */
using System;
using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels;

public interface ISpecificationsViewModel
{
    bool IsApplyAllowed { get; }
    event EventHandler? IsApplyAllowedChanged;
    IEnumerable<ISimSpecificationDataModel>? GetSpecifications();
}
