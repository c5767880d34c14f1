/*
 * Contract for a child view model that recomputes its view state when UpdateViewState is called
 * and raises ViewStateChanged so listeners can react.
 */
using System;
using System.Windows;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Melnotro.PCB.CollaborateMerge.Module.VaultCommunication.Adapters.Interfaces;
using Melnotro.PCB.CollaborateMerge.Module.VaultCommunication.Adapters.Real;
using static DXP.GlobalVars;
using Infrastructure.Messaging.Interfaces;
using PCBInterfaces;
using PCBServer;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

public interface IViewNotificationHandler
{
    void UpdateViewState();
    event EventHandler ViewStateChanged;
}
