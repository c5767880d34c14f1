/*
 * Holds the conflict state of one net between a from pin and a to pin. It raises notifications for
 * the resolved and changed flags so that owning net models re-evaluate. ResolvedValue picks the
 * pin marked as conflict source and reports either its new or its old net name, depending on the
 * resolve type.
 */
using Melnotro.Designer.SystemDesign.Common.Infrastructure.Models;

namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    public class ModuleNetConflict: ObservableObject, IModuleNetConflict
    {
        private bool isResolved = false;
        private bool isChanged = false;

        public ModuleNetConflict(int id)
        {
            Id = id;
        }

        public int Id { get; }

        public bool IsChanged
        {
            get => isChanged;
            set => SetAndNotify(ref isChanged, value);
        }

        public bool IsResolved
        {
            get => isResolved;
            set => SetAndNotify(ref isResolved, value);
        }

        public PinModel FromPin { get; set; }
        public PinModel ToPin { get; set; }
        /// <summary>
        /// Unlike the two flags above, setting ResolveType raises no notification.
        /// </summary>
        public ResolveType? ResolveType { get; set; }

        /// <summary>
        /// Null until a resolve type is set. Confirm and Swap report the source pin's current
        /// NetName, and any other type reports its OldNetName. When FromPin is not the source,
        /// ToPin is used, so both pins must be set.
        /// </summary>
        public string ResolvedValue
        {
            get
            {
                if (!ResolveType.HasValue)
                {
                    return null;
                }

                if (ResolveType.Value == Models.ConnectionManager.ResolveType.Confirm || ResolveType.Value == Models.ConnectionManager.ResolveType.Swap)
                {
                    return FromPin.IsConflictSource ? FromPin.NetName : ToPin.NetName;
                }
                else
                {
                    return FromPin.IsConflictSource ? FromPin.OldNetName : ToPin.OldNetName;
                }
            }
        }

        public ConnectionAddressModel SourceModel { get; set; }
    }
}
