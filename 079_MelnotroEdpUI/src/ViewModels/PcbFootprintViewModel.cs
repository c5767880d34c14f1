using System;
using Melnotro.Controls.Wpf;
using KE = Melnotro.Edp.UI.Contracts;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Melnotro.Edp.UI.Controls;

namespace Melnotro.Edp.UI.ViewModels
{
    [DebuggerDisplay("{Name}")]
    public class PcbFootprintViewModel : NotifyPropertyChangedBase
    {
        private readonly Func<PcbFootprintViewModel, bool> getIsCurrent;

        /// <summary>
        /// getIsCurrent is asked on every read of IsCurrent, so the view model holds no copy of the
        /// current state that could go stale.
        /// </summary>
        public PcbFootprintViewModel(PcbFootprintData model, Func<PcbFootprintViewModel, bool> getIsCurrent)
        {
            FootprintData = model;
            this.getIsCurrent = getIsCurrent;
        }

        public PcbFootprintData FootprintData { get; }
        public string Name => FootprintData.Name;
        public string Description => FootprintData.Description;
        public bool IsCurrent => getIsCurrent.Invoke(this);

        /// <summary>
        /// Call this whenever the current footprint changes, because IsCurrent is computed and
        /// raises no change event by itself.
        /// </summary>
        public void OnCurrentChanged()
        {
            OnPropertyChanged(nameof(IsCurrent));
        }

        // We override these methods (and GetHashCode) so that we can match the FootprintData property
        public override bool Equals(object obj)
        {
            // see if they're both still the same model, since thats all we care about
            return ReferenceEquals(FootprintData, (obj as PcbFootprintViewModel)?.FootprintData);
        }

        /// <summary>
        /// Kept in step with Equals: two view models wrapping the same model object give the same
        /// hash, so lookups in sets and dictionaries find either one.
        /// </summary>
        public override int GetHashCode()
        {
            // just return the hashcode for the model this VM wraps, since thats really all we care about
            return FootprintData.GetHashCode();
        }
    }
}
