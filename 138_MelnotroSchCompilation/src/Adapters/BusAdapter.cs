/*
 * Exposes a compiled bus signal as an IBus. The SignalInfo supplies the full name, scope and
 * electrical type. The BusSignalContext holds the sub-signal ids, wide-signal ids, prefix, bus
 * kind and width. The nets provider turns those ids into net adapters on demand, so wires and
 * sections are not stored here. DM_HasItemOnDocument walks those wires and sections to test
 * whether the bus appears on a document.
 */
using Melnotro.Sch.Base.UDM.Adapters;
using Rt_Schematic;
using Rt_Util;
using RT_Workspace;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.Adapters {
    public class BusAdapter : NetBaseAdapter, IBus, IDMObject {
        #region Constructor  ------------------------------------------------------

        public BusAdapter(Layer3Id id, SignalInfo signal, ISignalOwnerDocumentProvider ownerDocumentProvider, BusSignalContext signalContext, INetsProvider netsProvider)
            : base(id, signal, ownerDocumentProvider)
        {
            m_signalContext = signalContext;
            m_netsProvider = netsProvider;
        }
        #endregion

        #region Fields      ------------------------------------------------------
        private readonly BusSignalContext m_signalContext;
        private readonly INetsProvider m_netsProvider;
        #endregion

        #region Methods     ------------------------------------------------------

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eBus;
        }

        /// <summary>
        /// Nullness is compared first, then the full bus name alphanumerically;
        /// NetBaseAdapter.Compare settles ties.
        /// </summary>
        public static int Compare(BusAdapter bus1, BusAdapter bus2) {
            var compareBase = BaseAdapter.Compare(bus1, bus2);
            if (compareBase != 0) {
                return compareBase;
            }
            var compareBusNames = AlphaNumericComparatorFast.CompareStr(bus1.DM_FullBusName(), bus2.DM_FullBusName());
            return compareBusNames != 0 ? compareBusNames : NetBaseAdapter.Compare(bus1, bus2);
        }
        #endregion

        #region IDMObject Members   ------------------------------------------------------

        public override string DM_LongDescriptorString()
        {
            return "Bus " + DM_FullBusName();
        }

        public override string DM_ShortDescriptorString()
        {
            return DM_FullBusName();
        }

        public override string DM_PrimaryCrossProbeString()
        {
            return DM_FullBusName();
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdBus;
        }
        #endregion

        #region IBus Members    ------------------------------------------------------

        public INet DM_Wires(int argIndex)
        {
            // Low-value-first buses use the index as given; other kinds read the sub-signal list
            // in reverse. With 8 sub-signals, argIndex 0 maps to entry 7 and argIndex 7 maps to
            // entry 0.
            int index = (m_signalContext.Kind == TBusKind.eBusKindLowValueFirst) ? argIndex : (m_signalContext.SubSignalsIds.Count - argIndex - 1);
            return m_netsProvider.GetNetAdapter(m_signalContext.SubSignalsIds[index], Signal);
        }

        public INet DM_Sections(int argIndex)
        {
            // Sections are read in stored order, with no reversal for bus kind.
            return m_netsProvider.GetNetAdapter(m_signalContext.WideSignalsIds[argIndex], Signal);
        }

        public int DM_WireCount()
        {
            return m_signalContext.SubSignalsIds.Count;
        }

        public int DM_SectionCount()
        {
            return m_signalContext.WideSignalsIds.Count;
        }

        public RT_Workspace.TNetScope DM_Scope()
        {
            return GetScope();
        }

        public RT_Workspace.TPinElectrical DM_Electric()
        {
            return ElectricalType;
        }

        public string DM_SignalType()
        {
            return null;
        }

        public string DM_FullBusName()
        {
            return Signal.FullNameInfo.FullName;
        }

        public string DM_BusName()
        {
            // Returns the context's prefix, which is separate from the full name returned by
            // DM_FullBusName.
            return m_signalContext.Prefix;
        }

        public string DM_BusRange1()
        {
            // The bound is computed by NetBaseAdapterUtils from the signal context and returned as
            // decimal text; DM_BusRangeValue1 returns the same number as an int.
            return NetBaseAdapterUtils.GetBusRangeValue1(m_signalContext).ToString();
        }

        public string DM_BusRange2()
        {
            return NetBaseAdapterUtils.GetBusRangeValue2(m_signalContext).ToString();
        }

        public int DM_BusRangeValue1()
        {
            return NetBaseAdapterUtils.GetBusRangeValue1(m_signalContext);
        }

        public int DM_BusRangeValue2()
        {
            return NetBaseAdapterUtils.GetBusRangeValue2(m_signalContext);
        }

        public TBusKind DM_BusKind()
        {
            return m_signalContext.Kind;
        }

        public int DM_BusWidth()
        {
            return m_signalContext.Width;
        }

        public bool DM_RangeDefinedByValue()
        {
            // Reports that the range is always defined by values.
            return true;
        }

        public bool DM_IsLocal()
        {
            return IsLocal();
        }

        public bool DM_HasItemOnDocument(IDocument argDocument)
        {
            // For a DocumentAdapter, each wire and then each section is asked in turn, and the
            // first net with an item on the document ends the search with true; null nets are
            // skipped.
            if (argDocument is DocumentAdapter)
            {
                for (int i = 0; i < DM_WireCount(); i++)
                {
                    var currentWire = DM_Wires(i);
                    if (currentWire != null && currentWire.DM_HasItemOnDocument(argDocument))
                    {
                        return true;
                    }
                }
                for (int i = 0; i < DM_SectionCount(); i++)
                {
                    var currentSection = DM_Sections(i);
                    if (currentSection != null && currentSection.DM_HasItemOnDocument(argDocument))
                    {
                        return true;
                    }
                }

                return false;
            }
            // A flattened document counts as holding the bus without any check; any other document
            // type gives false.
            return (argDocument is DocumentFlattenedAdapter);
        }
        #endregion
    }
}
