/*
 * Declares what a tree item in a panel exposes: its ITreeElement model, an optional header, a view
 * over its children, and queries for contained nets and violations.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels;

public interface IEpScanPanelItemViewModel
{
    ITreeElement Model { get; }
    IEnumerable<INetConstraintsWrapperDataModel> GetAllContainedNets();
    bool HasViolations { get; }
    IEnumerable<EpScanPanelViolation> GetViolations();
    ICollectionView ChildrenView { get; }
    string? Header { get; }
    bool HasChildren { get; }
}
