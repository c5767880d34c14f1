/*
 * Represents an XNet formed from a list of global signals, with full-name info and the ESD
 * interface and signal names it implements. Pins, objects and schematic paths are flattened from
 * the member signals again on every enumeration.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.SignalCreator.Model
{
    public class XNetInfo : Layer3ObjectBase, IElectronicsSystemDesignSignalImplementation
    {
        public IReadOnlyList<GlobalSignalInfo> Signals { get; }
        public SignalFullNameInfo FullNameInfo { get; }
        public string EsdInterfaceName { get; }
        public string EsdSignalName { get; }
        public IEnumerable<PinInfo> Pins => Signals.SelectMany(signal => signal.Pins);
        public IEnumerable<ObjectInfo> Objects => Signals.SelectMany(signal => signal.Objects.AsReadOnlyList());
        /// <summary>
        /// Only paths are de-duplicated, using the default case-sensitive string comparison. Pins
        /// and objects shared by several signals appear once per signal.
        /// </summary>
        public IEnumerable<string> SchematicsFilePaths => Signals.SelectMany(signal => signal.SchematicsFilePaths).Distinct();

        public XNetInfo(IReadOnlyList<GlobalSignalInfo> signals, SignalFullNameInfo fullNameInfo, string esdInterfaceName, string esdSignalName)
            : base(Layer3Id.Create())
        {
            Signals = signals;
            FullNameInfo = fullNameInfo;
            EsdInterfaceName = esdInterfaceName;
            EsdSignalName = esdSignalName;
        }
    }
}
