using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interactivity.Choice;
using Melnotro.Infrastructure.Wpf.Components.Hosting;
using Melnotro.Infrastructure.Wpf.Dialogs;

namespace Melnotro.Infrastructure.Wpf.Interactivity.Choice
{
    /// <summary>
    /// Asks the question of a choice scope: a dialog shows its description, its details table and
    /// one radio button per option (disabled ones can not be picked); OK leaves the picked option's
    /// id in the scope's SelectedOptionId, Cancel leaves null. Without a user (the host runs without
    /// a GUI, or there is no UI service) the scope's DefaultAutomaticOptionId is the answer.
    /// </summary>
    public class ChoiceProcess : InteractiveProcessBase<ChoiceContext>
    {
        public ChoiceProcess(ChoiceContext context, IDIContainer container)
            : base(context, container)
        {
        }

        public override void Run()
        {
            if (!AnsweredWithoutUser())
                Ask(null);
        }

        /// <summary>Asks; <paramref name="onOpening"/> may adjust the dialog window before it shows.</summary>
        public void Run(Action<DialogWindow> onOpening)
        {
            if (!AnsweredWithoutUser())
                Ask(onOpening);
        }

        private bool AnsweredWithoutUser()
        {
            var scope = Context.Scope;
            scope.SelectedOptionId = null;
            if (Container?.TryResolve<IUIService>() != null && Container.TryResolve<IUIComponentHostingProvider>()?.IsNoGuiMode != true)
                return false;
            scope.SelectedOptionId = scope.DefaultAutomaticOptionId;
            return true;
        }

        private void Ask(Action<DialogWindow> onOpening)
        {
            var scope = Context.Scope;
            var uiService = Container.TryResolve<IUIService>();
            ChoiceOption picked = scope.Options.FirstOrDefault(o => o.IsEnabled && Equals(o.Id, scope.DefaultAutomaticOptionId));
            var content = new StackPanel { MinWidth = 320 };
            if (!string.IsNullOrEmpty(scope.Description))
                content.Children.Add(new TextBlock { Text = scope.Description, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 8) });
            if (scope.Details != null && scope.Details.Rows.Count > 0)
                content.Children.Add(new DataGrid
                {
                    ItemsSource = scope.Details.DefaultView,
                    IsReadOnly = true,
                    MaxHeight = 300,
                    Margin = new Thickness(0, 0, 0, 8)
                });
            foreach (var option in scope.Options)
            {
                var button = new RadioButton
                {
                    Content = new TextBlock { Text = option.Description, TextWrapping = TextWrapping.Wrap },
                    IsEnabled = option.IsEnabled,
                    IsChecked = ReferenceEquals(option, picked),
                    GroupName = "ChoiceOptions",
                    Margin = new Thickness(0, 2, 0, 2)
                };
                button.Checked += (sender, e) => picked = option;
                content.Children.Add(button);
            }

            var result = uiService.DialogService.ShowDialog(scope.DisplayName, content, DialogButtons.OKCancel, DialogButton.OK,
                r => r != DialogResult.OK || picked != null, onOpening);
            if (result == DialogResult.OK && picked != null)
                scope.SelectedOptionId = picked.Id;
        }
    }
}
