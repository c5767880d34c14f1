/*
 * Code-behind for the library window. Before each grid commit it records whether any properties
 * were modified. After the grid's commit command executes, it closes the window, and callers can
 * read PropertiesChangesCommitted afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Melnotro.ExtensibleLibraries.Wpf;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Windows;

namespace Melnotro.MaterialLibrary.Views
{
    public partial class MaterialLibraryView: DIView
    {
        public MaterialLibraryView()
        {
            InitializeComponent();

            EntityGrid.BeforeCommit += OnBeforeCommit;

            // This hooks the grid's existing commit binding instead of adding a new one. If the
            // grid has no such binding, the window never closes itself after a commit.
            var commandBinding = EntityGrid.CommandBindings.OfType<CommandBinding>().FirstOrDefault(x => x.Command == EntityGrid.CommitChangesCommand);
            if (commandBinding is not null)
            {
                commandBinding.Executed += OnCommitChangedExecuted;
            }
        }

        private void OnBeforeCommit(object? sender, EventArgs e)
        {
            // The value is captured before the commit runs, so it reflects the modified state at
            // the moment of committing.
            PropertiesChangesCommitted = EntityGrid.HaveModifiedProperties();
        }

        public bool PropertiesChangesCommitted { get; private set; }

        private void OnCommitChangedExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Close window
            ApplicationCommands.Close.Execute(null, this);
        }

        private void OnWindowClosing(object sender, RoutedEventArgs e)
        {
            // The window's closing event is re-raised on the grid so that the grid's handlers see
            // it.
            EntityGrid.RaiseEvent(e);
        }
    }
}
