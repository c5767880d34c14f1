/*
 * Works out whether two footprint previews currently show different footprints and exposes the
 * result as AreDifferent. The constructor rejects null previews and starts an asynchronous
 * comparison. That comparison waits until both previews finish ShowAsync, then subscribes to
 * CurrentChanged on each one, so every later change of the current footprint recomputes the
 * result. Dispose removes both subscriptions.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews
{
    public class FootprintsCompareViewModel : NotifyPropertyChangedBase, IDisposable
    {
        private bool areDifferent;

        public FootprintsCompareViewModel(FootprintsPreviewViewModel footprints1, FootprintsPreviewViewModel footprints2)
        {
            Footprints1 = footprints1 ?? throw new ArgumentNullException(nameof(footprints1));
            Footprints2 = footprints2 ?? throw new ArgumentNullException(nameof(footprints2));

            BeginCompare();
        }

        public FootprintsPreviewViewModel Footprints1 { get; }
        public FootprintsPreviewViewModel Footprints2 { get; }

        public bool AreDifferent
        {
            get => areDifferent;
            set => Set(ref areDifferent, value);
        }

        /// <summary>
        /// This is fire-and-forget async void. Any exception from either ShowAsync is swallowed, so
        /// no handlers are attached and AreDifferent keeps its last value, false at first.
        /// ConfigureAwait(true) resumes on the captured context before the handlers are attached.
        /// </summary>
        private async void BeginCompare()
        {
            try
            {
                await Task.WhenAll(Footprints1.ShowAsync(), Footprints2.ShowAsync()).ConfigureAwait(true);
                Compare();
            }
            catch (Exception)
            {
            }
        }

        private void Compare()
        {
            Footprints1.CurrentChanged += CurrentFootprintChangedHandler;
            Footprints2.CurrentChanged += CurrentFootprintChangedHandler;
            DoCompare();
        }

        private void CurrentFootprintChangedHandler(object sender, EventArgs e)
        {
            DoCompare();
        }

        /// <summary>
        /// When both previews are managed, only the selected GUIDs are compared. Otherwise the name
        /// and the description are compared. All comparisons ignore case, so "SOIC8" and "soic8"
        /// match. Two null footprints count as equal, but a null footprint against a present one
        /// counts as different.
        /// </summary>
        private void DoCompare()
        {
            if (Footprints1.IsManaged && Footprints2.IsManaged)
            {
                AreDifferent = !String.Equals(Footprints1.SelectedGuid, Footprints2.SelectedGuid, StringComparison.OrdinalIgnoreCase);
                return;
            }

            var nameIsDifferent = !String.Equals(Footprints1.CurrentFootprint?.Name, Footprints2.CurrentFootprint?.Name, StringComparison.OrdinalIgnoreCase);
            var descriptionIsDifferent = !String.Equals(Footprints1.CurrentFootprint?.Description, Footprints2.CurrentFootprint?.Description, StringComparison.OrdinalIgnoreCase);

            AreDifferent = nameIsDifferent || descriptionIsDifferent;
        }

        public void Dispose()
        {
            Footprints1.CurrentChanged -= CurrentFootprintChangedHandler;
            Footprints2.CurrentChanged -= CurrentFootprintChangedHandler;
        }
    }
}
