/*
 * Code-behind for the options dialog. It binds a GenViewModel built over the shared Properties,
 * closes with true on OK and false on Cancel or Escape, and raises ApplyPatchEvent on Apply
 * without closing, so the owner can run the generator while the dialog stays open.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace PatternsGen
{
    public partial class GeneratorOptions
    {
        public event EventHandler ApplyPatchEvent;

        public GenViewModel GenViewModel { get; }

        public GeneratorOptions(Classes.Properties properties)
        {
            this.InitializeComponent();
            this.GenViewModel = new GenViewModel(properties);
            this.DataContext = this.GenViewModel;
        }

        private void BtnPatternsGen_OK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a dialog opened with ShowDialog and becomes its return
            // value.
            this.DialogResult = true;
        }

        private void BtnPatternsGen_Cancel(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        protected virtual void OnApplyPatchEvent()
        {
            this.ApplyPatchEvent?.Invoke(this, EventArgs.Empty);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.DialogResult = false;
            }
        }

        private void BtnPatternsGen_Apply(object sender, RoutedEventArgs e)
        {
            this.OnApplyPatchEvent();
        }
    }
}
