/*
 * Contract for a step-by-step help widget. Steps are registered per view type with a framework
 * element and a position, then walked with MoveNext and MovePrev, each with a Can check. Events
 * report changes to the show state and to the widget.
 */
using System;
using System.Windows;
using Melnotro.ConstraintsManager.UI.Models;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface IHelpWidgetService
    {
        event EventHandler HelpWidgetShowStateChanged;
        event EventHandler WidgetChanged;

        ConstraintsViewType? CurrentWidgetStep { get; }

        bool CanShowHelpWidget { get; set; }

        bool IsHelpWidgetShown { get; }

        void ShowHelpWidget();

        void HideHelpWidget();

        void RegisterStep(ConstraintsViewType viewType, FrameworkElement widget, Point position);

        void MoveNext();

        bool CanMoveNext();

        void MovePrev();

        bool CanMovePrev();

        void ClearSteps();
    }
}
