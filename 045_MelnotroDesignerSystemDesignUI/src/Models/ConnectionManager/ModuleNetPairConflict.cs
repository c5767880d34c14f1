/*
 * Joins two ModuleNetConflict objects that are resolved together as a swap pair. Writing
 * IsResolved or ResolveType writes through to both members, while reading requires both to be
 * resolved and takes the resolve type from the current conflict only. The conflict-source flag on
 * the current conflict's from pin, together with the resolve type, decides which pins and net
 * names are reported as swapped.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class ModuleNetPairConflict: ObservableObject, IModuleNetConflict
    {
        /// <summary>
        /// This changed flag is separate from the members' own IsChanged values.
        /// </summary>
        private bool isChanged = false;

        public ModuleNetPairConflict(ModuleNetConflict currentConflict, ModuleNetConflict pairConflict)
        {
            CurrentConflict = currentConflict;
            PairConflict = pairConflict;
        }

        public ModuleNetConflict CurrentConflict { get; }
        public ModuleNetConflict PairConflict { get; }

        public bool IsChanged
        {
            get => isChanged;
            set => SetAndNotify(ref isChanged, value);
        }

        public bool IsResolved
        {
            get => CurrentConflict.IsResolved && PairConflict.IsResolved;
            // Each member raises its own notification before this object raises its own.
            set
            {
                CurrentConflict.IsResolved = value;
                PairConflict.IsResolved = value;
                OnPropertyChanged(nameof(IsResolved));
            }
        }

        public ResolveType? ResolveType
        {
            // Reads only the current conflict, so the two stay consistent only when they are
            // written through this setter.
            get => CurrentConflict.ResolveType;
            set
            {
                CurrentConflict.ResolveType = value;
                PairConflict.ResolveType = value;
                OnPropertyChanged(nameof(ResolveType));
            }
        }

        /// <summary>
        /// Uses the side that is the conflict source in the current conflict, and the same side of
        /// the pair. A missing pin name becomes empty, giving for example "Nets connected to Pin 1
        /// and Pin 5 were swapped".
        /// </summary>
        public string SwappedPinDescription
        {
            get
            {
                string current, pair;

                if (CurrentConflict.FromPin.IsConflictSource)
                {
                    current = CurrentConflict.FromPin?.PinName ?? string.Empty;
                    pair = PairConflict.FromPin?.PinName ?? string.Empty;
                }
                else
                {
                    current = CurrentConflict.ToPin?.PinName ?? string.Empty;
                    pair = PairConflict.ToPin?.PinName ?? string.Empty;
                }

                return $"Nets connected to Pin {current} and Pin {pair} were swapped";
            }
        }

        /// <summary>
        /// Returns an empty map when no type is set or for any type other than Swap or SwapWire,
        /// and SwapWire reports the opposite side to Swap.
        /// </summary>
        public Dictionary<int, string> SwappedPinsIds
        {
            get
            {
                if (!ResolveType.HasValue)
                {
                    return new Dictionary<int, string>();
                }

                if (ResolveType.Value == Models.ConnectionManager.ResolveType.Swap)
                {
                    return GetSwappedPinIds(invert: false);
                }
                if(ResolveType.Value == Models.ConnectionManager.ResolveType.SwapWire)
                {
                    return GetSwappedPinIds(invert: true);
                }

                return new Dictionary<int, string>();
            }
        }

        /// <summary>
        /// Maps each pin id on the chosen side to the net name of that side in the member's
        /// SourceModel. Members with a null SourceModel or side are skipped, and Dictionary.Add
        /// throws if both members share a pin id.
        /// </summary>
        private Dictionary<int, string> GetSwappedPinIds(bool invert)
        {
            var result = new Dictionary<int, string>();

            // This acts as an XOR. With Swap and the current from pin as source, the to-side pins
            // are reported, e.g. {12:"N1", 14:"N2"}, while SwapWire in the same case reports the
            // from side.
            if (CurrentConflict.FromPin.IsConflictSource != invert)
            {
                if (CurrentConflict.SourceModel?.ToModuleNet != null)
                {
                    result.Add(CurrentConflict.ToPin.PinId, CurrentConflict.SourceModel.ToModuleNet.ToString());
                }

                if (PairConflict.SourceModel?.ToModuleNet != null)
                {
                    result.Add(PairConflict.ToPin.PinId, PairConflict.SourceModel.ToModuleNet.ToString());
                }
            }
            else
            {
               if (CurrentConflict.SourceModel?.FromModuleNet != null)
                {
                    result.Add(CurrentConflict.FromPin.PinId, CurrentConflict.SourceModel.FromModuleNet.ToString());
                }
               if (PairConflict.SourceModel?.FromModuleNet != null)
                {
                    result.Add(PairConflict.FromPin.PinId, PairConflict.SourceModel.FromModuleNet.ToString());
                }
            }

            return result;
        }
    }
}
