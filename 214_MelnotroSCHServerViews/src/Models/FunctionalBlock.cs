/*
 * View model for one design function: it shows the documents that implement the function as
 * clickable links, holds its key components, and tracks a check state that starts from whether the
 * function is in context. IsChecked is the visible state. IsCheckedByUser remembers an explicit
 * choice that differs from the context, and SelectedDeselectedInfo turns that difference into a
 * label. The expand state lives in a dictionary shared with other models, keyed by Identifier.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Melnotro.SCH.ServerViews.Properties;
using Melnotro.Views.Common.Behaviors;
using Melnotro.Views.Common.Utils;
using SCHInterfaces;

namespace Melnotro.SCH.ServerViews.Models
{
    public class FunctionalBlock : ModelBase, IHierarchySource
    {
        private readonly Dictionary<string, bool> hierarchySource;

        public FunctionalBlock(
            string schHandle,
            string text,
            string implementedBy,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            IEnumerable<string> implementingDocuments,
            Dictionary<string, bool> hierarchySource)
            : base(null, schHandle, text, getIsInContext, implementingDocuments)
        {
            this.hierarchySource = hierarchySource;

            // The initial check mirrors the context, and a null user choice means there is no
            // override.
            isChecked = IsInContext;
            isCheckedByUser = null;
            // Display form, e.g. "A;B" becomes "A, B".
            this.ImplementedBy = implementedBy.Replace(";", ", ");
            this.ImplementedByInlines = new ObservableCollection<Inline>();
            // Builds alternating link and ", " runs, and clicking a link cross-probes to its path;
            // an empty implementedBy still gives one empty link, because Split returns one empty
            // string.
            foreach (var implemented in implementedBy.Split(';'))
            {
                var hyperlink = new Hyperlink();
                hyperlink.Click += (e, o) => { CrossProbe.CrossProbeToDocument(implemented); };
                hyperlink.Inlines.Add(
                    new Run
                    {
                        Text = implemented
                    });
                this.ImplementedByInlines.Add(hyperlink);
                this.ImplementedByInlines.Add(
                    new Run
                    {
                        Text = ", ",
                    });
            }

            // Drops the trailing separator, e.g. two paths end as link, separator, link.
            if (this.ImplementedByInlines.Any())
            {
                this.ImplementedByInlines.RemoveAt(this.ImplementedByInlines.Count - 1);
            }
        }

        private bool isChecked;

        public bool IsChecked
        {
            get => isChecked;
            set
            {
                // An equal value returns early, so the user-choice logic runs only on a real
                // change.
                if (value == isChecked)
                { 
                    return;
                }
                Set(ref isChecked, value);
                // Records the new state as a user choice, unless a choice already exists and the
                // new state equals the context, which clears it; e.g. in context, unchecking gives
                // false, and checking again gives null.
                IsCheckedByUser = IsCheckedByUser is null || isChecked != IsInContext
                    ? isChecked
                    : null;
                OnPropertyChanged(nameof(SelectedDeselectedInfo));
            }
        }

        /// <summary>
        /// Sets the check state from code and raises the IsChecked change without touching
        /// IsCheckedByUser.
        /// </summary>
        public void SetIsChecked(bool value)
        {
            Set(ref isChecked, value, nameof(IsChecked));
            OnPropertyChanged(nameof(SelectedDeselectedInfo));
        }
        

        private bool? isCheckedByUser;

        public bool? IsCheckedByUser
        {
            get => isCheckedByUser;
            set
            {
                if (value == isCheckedByUser)
                {
                    return;
                }
                Set(ref isCheckedByUser, value);
                OnPropertyChanged(nameof(SelectedDeselectedInfo));
            }
        }

        public string ImplementedBy { get; }

        public ObservableCollection<Inline> ImplementedByInlines { get; }

        public IReadOnlyList<KeyComponent> KeyComponents { get; private set; }

        public override string Info => IsInContext ? null : Resources.NotApplicableText;

        /// <summary>
        /// A label appears only when a user choice exists and differs from the context.
        /// </summary>
        public string SelectedDeselectedInfo =>
            IsCheckedByUser != null && IsCheckedByUser != IsInContext
                ? IsCheckedByUser.Value ? Resources.SelectedByUserText : Resources.DeSelectedByUserText
                : null;

        /// <summary>
        /// True if any key component has no implementation; AddKeyComponents must have run first,
        /// since KeyComponents is null until then.
        /// </summary>
        public bool NotMapped => KeyComponents.Any(keyComponent => keyComponent.Implementation is null);

        public bool ShowDetail
        {
            // A missing key reads as collapsed.
            get => hierarchySource.TryGetValue(Identifier, out var value) && value;
            set
            {
                hierarchySource[Identifier] = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the sequence, enumerating it once.
        /// </summary>
        public void AddKeyComponents(IEnumerable<KeyComponent> keyComponents)
        {
            KeyComponents = new List<KeyComponent>(keyComponents);
        }
    }
}
