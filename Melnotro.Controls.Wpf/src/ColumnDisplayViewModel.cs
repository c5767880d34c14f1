using System;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A grid column as a column chooser lists it: caption, whether it shows, an optional icon and
    /// detail text, and the caller's own column object it stands for.
    /// </summary>
    public class ColumnDisplayViewModel : NotifyPropertyChangedBase
    {
        private string displayName;
        private bool isVisible;
        private string extraDetails;
        private Uri columnIconSource;

        public string DisplayName
        {
            get => displayName;
            set => Set(ref displayName, value);
        }

        /// <summary>Whether the column shows; setting it goes through <see cref="SetVisible"/>.</summary>
        public bool IsVisible
        {
            get => isVisible;
            set => SetVisible(value);
        }

        /// <summary>Further text about the column, e.g. where its data comes from.</summary>
        public string ExtraDetails
        {
            get => extraDetails;
            set => Set(ref extraDetails, value);
        }

        public Uri ColumnIconSource
        {
            get => columnIconSource;
            set => Set(ref columnIconSource, value);
        }

        /// <summary>Stores the visibility and announces IsVisible when it changes; derived columns add what follows from it.</summary>
        protected virtual void SetVisible(bool value)
        {
            Set(ref isVisible, value, nameof(IsVisible));
        }

        /// <summary>The caller's column this entry stands for.</summary>
        public object Origin { get; set; }
    }
}
