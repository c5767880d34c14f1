/*
 * Exposes a Bus model object as IBus, forwarding name, range, width, scope and signal properties
 * and giving indexed access to its wires and sections as INet. DM_HasItemOnDocument is built from
 * those indexed members rather than from the model, answering through the wires and sections.
 */
using Basic;
using Rt_Util;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class BusAdapter : ConnectiveAdapter, IBus
    {
        public BusAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
        Bus AdaptedObject { get { return GetAdaptedObject<Bus>(); } }

        public TBusKind DM_BusKind()
        {
            return AdaptedObject.BusKind;
        }

        public string DM_BusName()
        {
            return AdaptedObject.BusName;
        }

        public string DM_BusRange1()
        {
            return AdaptedObject.Range1;
        }

        public string DM_BusRange2()
        {
            return AdaptedObject.Range2;
        }

        public int DM_BusRangeValue1()
        {
            return AdaptedObject.RangeValue1;
        }

        public int DM_BusRangeValue2()
        {
            return AdaptedObject.RangeValue2;
        }

        public int DM_BusWidth()
        {
            return AdaptedObject.BusWidth;
        }

        public TPinElectrical DM_Electric()
        {
            return AdaptedObject.Electric;
        }

        public string DM_FullBusName()
        {
            return AdaptedObject.GetState_FullBusName();
        }

        public bool DM_HasItemOnDocument(IDocument argDocument)
        {
            bool result = false;
            // Both loops stop as soon as result turns true. For example, with three wires where
            // the second is on the document, the first loop ends after index 1 and the section
            // loop never runs.
            for (int i = 0, cnt = DM_WireCount(); (!result) && (i < cnt); i++)
            {
                result = DM_Wires(i).DM_HasItemOnDocument(argDocument);
            }
            // A bus with no wires and no sections, or with none of them on the document, returns
            // false.
            for (int i = 0, cnt = DM_SectionCount(); (!result) && (i < cnt); i++)
            {
                result = DM_Sections(i).DM_HasItemOnDocument(argDocument);
            }
            return result;
        }

        public bool DM_IsLocal()
        {
            return AdaptedObject.IsLocal();
        }

        public bool DM_RangeDefinedByValue()
        {
            return AdaptedObject.RangeDefinedByValue();
        }

        public TNetScope DM_Scope()
        {
            return AdaptedObject.Scope;
        }

        public int DM_SectionCount()
        {
            return AdaptedObject.Sections.Count;
        }

        public INet DM_Sections(int argIndex)
        {
            // Each section is cast to Net before wrapping, so an element of another type throws
            // InvalidCastException here.
            BasicUtils.ObjectSupports<INet>((Net)AdaptedObject.Sections[argIndex], out INet result);
            return result;
        }

        public string DM_SignalType()
        {
            return AdaptedObject.SignalType;
        }

        public int DM_WireCount()
        {
            return AdaptedObject.Wires.Count;
        }

        public INet DM_Wires(int argIndex)
        {
            // As with sections, wire elements must be Net objects for this cast to succeed.
            BasicUtils.ObjectSupports<INet>((Net)AdaptedObject.Wires[argIndex], out INet result);
            return result;
        }
    }
}
