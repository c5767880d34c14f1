using System.Windows;
using System.Windows.Input;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Controls;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>
    /// The settings page of a library's grids: what it changed in the data source (properties of
    /// the types) is committed to the sources by CommitChangesCommand, which reports through its
    /// CommandExecutionResult parameter whether that worked.
    /// </summary>
    public class EntityGridSettings : DIControl
    {
        public static readonly RoutedCommand CommitChangesCommand = new RoutedCommand("CommitChanges", typeof(EntityGridSettings));

        public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(IExtensibleLibraryDataSource), typeof(EntityGridSettings));

        public EntityGridSettings()
        {
            CommandBindings.Add(new CommandBinding(CommitChangesCommand, OnCommitChangesExecuted, OnCommitChangesCanExecute));
        }

        [DependencyInjection(true)]
        public IExtensibleLibraryDataSource DataSource
        {
            get { return (IExtensibleLibraryDataSource)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        private void OnCommitChangesCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataSource?.HasChanges ?? false;
            e.Handled = true;
        }

        private void OnCommitChangesExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The UI service shows what went wrong; a failed commit leaves the changes in place.
            var error = UIService != null
                ? UIService.ExceptionBarrier(() => DataSource.CommitChangesToSources())
                : Run(() => DataSource.CommitChangesToSources());
            if (error != null && e.Parameter is CommandExecutionResult result)
                result.Success = false;
            e.Handled = true;
        }

        private static System.Exception Run(System.Action action)
        {
            action();
            return null;
        }
    }
}
