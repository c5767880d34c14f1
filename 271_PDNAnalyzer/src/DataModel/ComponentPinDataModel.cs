/*
 * Base for pin-level device models that attach terminals by TerminalKind. Each instance starts
 * with a fresh GUID Id and one table slot per TerminalKind, set to null. Derived types fill the
 * slots through SetTerminal and read them through GetTerminal, while AllPins, GetOutTerminal and
 * IsConnectedToNet read the same table. Equality and hashing follow Id and runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.DataModel
{
    internal abstract class ComponentPinDataModel : IComponentPinDataModel
    {
        private readonly Dictionary<TerminalKind, ITerminalDataModel> terminalDataModels
            = new Dictionary<TerminalKind, ITerminalDataModel>();

        protected ComponentPinDataModel()
        {
            Id = Guid.NewGuid().ToString();
            // Pre-filling every kind with null means GetTerminal returns null for an unset kind
            // instead of throwing KeyNotFoundException.
            foreach (var kind in Enum.GetValues(typeof(TerminalKind)))
            {
                terminalDataModels[(TerminalKind)kind] = null;
            }
        }

        /// <summary>
        /// Changing Id after the pin is placed in a hashed collection breaks lookup, because
        /// GetHashCode is computed from it.
        /// </summary>
        public string Id { get; set; }

        public virtual bool IsValid => true;

        public abstract DeviceType DeviceType { get; }

        public virtual double ResistPinValue => 0;

        /// <summary>
        /// A pin shared by two terminals is listed once.
        /// </summary>
        public IEnumerable<IPinDataModel> AllPins => terminalDataModels
            .Values.Where(terminal => terminal != null)
            .SelectMany(terminal => terminal.Pins).Distinct();

        public IComponentDataModel Component { get; set; }

        public ITerminalDataModel GetTerminal(TerminalKind kind)
        {
            return terminalDataModels[kind];
        }

        /// <summary>
        /// Returns false and leaves the slot unchanged when an equal terminal is already there. Any
        /// other call, including one that stores null, writes the slot and returns true.
        /// </summary>
        internal bool SetTerminal(TerminalKind kind, ITerminalDataModel terminal)
        {
            if (terminalDataModels[kind] != null && terminalDataModels[kind].Equals(terminal))
            {
                return false;
            }

            terminalDataModels[kind] = terminal;

            return true;
        }

        public TerminalKind GetTerminalKind(ITerminalDataModel terminal)
        {
            // Matches by reference and throws InvalidOperationException when no slot holds this
            // terminal.
            return terminalDataModels.First(x => x.Value == terminal).Key;
        }

        public ITerminalDataModel GetOutTerminal()
        {
            // Only current loads and the three regulator types have an output terminal. A load
            // reports its Load slot, the regulators report their Out slot, and any other type gets
            // null.
            switch (this)
            {
                case CurrentLoadDataModel currentLoad:
                    return terminalDataModels[TerminalKind.Load];
                case LinearVoltageRegulatorDataModel linearVR:
                    return terminalDataModels[TerminalKind.Out];
                case SwitchedModeVoltageRegulatorDataModel smVR:
                    return terminalDataModels[TerminalKind.Out];
                case SwitchedModeSenseVoltageRegulatorDataModel smsenseVR:
                    return terminalDataModels[TerminalKind.Out];
            }

            return null;
        }

        public bool IsConnectedToNet(INetDataModel net)
        {
            return terminalDataModels.Values.Any(terminal => terminal != null && terminal.Net.Equals(net));
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals((ComponentPinDataModel)obj);
        }

        /// <summary>
        /// Equality rests on Id alone, and GetHashCode likewise uses only Id.
        /// </summary>
        protected bool Equals(ComponentPinDataModel other)
        {
            return Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id != null ? Id.GetHashCode() : 0;
        }
    }
}
