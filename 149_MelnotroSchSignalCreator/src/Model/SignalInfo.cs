using Melnotro.Sch.Core.Design;
using Melnotro.Sch.SignalCreator.Signals;
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.Model
{
    /// <summary>
    /// A signal's objects, pins and content all live in its context, and these members only forward
    /// to it.
    /// </summary>
    public abstract class SignalInfo
    {
        /// <summary>
        /// Identifies the signal.
        /// </summary>
        public Layer3Id Id { get; }
        /// <remarks>Alias for too many objects, pins and all content</remarks>
        public IReadOnlyObjectInfoCollection<ObjectInfo> Objects => Context.Objects;
        public int ContentCount => Context.ContentCount;
        public IEnumerable<BaseObjectInfo> Content => Context.Content;
        public SignalFullNameInfo FullNameInfo { get; }
        public SignalContext Context { get; }
        /// <summary>
        /// This is the only mutable state on the signal itself.
        /// </summary>
        public bool IsHidden { get; set; }

        public abstract SignalRange GetRange();

        /// <summary>
        /// Registers this signal with its context, so the context must not already belong to
        /// another signal.
        /// </summary>
        protected SignalInfo(Layer3Id id, SignalFullNameInfo fullNameInfo, SignalContext context)
        {
            Id = id;
            FullNameInfo = fullNameInfo;
            Context = context;

            context.SetSignal(this);
        }

        public SignalType GetSignalType() => Context.GetSignalType();

        /// <inheritdoc cref="SignalContext.GetAllPins" />
        public IReadOnlyObjectInfoCollection<PinInfo> GetAllPins() => Context.GetAllPins();

        /// <inheritdoc cref="SignalContext.GetUniquePins" />
        public IReadOnlyObjectInfoCollection<PinInfo> GetUniquePins(SignalUniquePinsQueryContext context) => Context.GetUniquePins(context);

        public void AddPin(PinInfo newPin) => Context.AddPin(newPin);

        public void AddObjects(IReadOnlyObjectInfoCollection<ObjectInfo> newObjects) => Context.AddObjects(newObjects);

        public void AddObjects(VisitedObjectsManager visitedObjectsManager) => Context.AddObjects(visitedObjectsManager);

        /// <inheritdoc cref="SignalContext.SortPins" />
        public void SortPins() => Context.SortPins();

        public void SortObjects() => Context.SortObjects();

        /// <summary>
        /// The signal's connection link (the validation's driving link where it found none): the
        /// first link among its objects, else the link of its first pin on that pin's schematic;
        /// null for a signal of neither.
        /// </summary>
        public ConnectionLink GetConnectionLink(Melnotro.Sch.Core.Interfaces.ISchematicsCollection schematics)
        {
            ConnectionLink link = Objects.FindValue<ConnectionLink>();
            if (link != null || GetAllPins().Count == 0)
            {
                return link;
            }

            Pin pin = GetAllPins().First().Value;
            return pin.GetSchematic(schematics)?.GetConnectionLink(pin.GetConnectionId());
        }
    }
}
