/*
 * Registers a pair of lambdas for each of four SMD rule data types, copying settings between a
 * module data object and a PCB constraint: one writes data into the constraint, the other reads
 * the constraint back into data. Each lambda casts the untyped constraint to the expected
 * interface, so a mismatched constraint throws InvalidCastException. Priority is written only when
 * the constraint also implements IPCB_Rule1; otherwise that step is skipped. Lengths go out
 * through PcbHelper.ToPcbCoords and come back as CoordToMils times Length.Mil.
 */
using ConstraintsManager.Module.DataModels.Rules.SMT;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations.Mapping;

internal partial class PcbIntegrationMapper
{
    private static void CreateSMTRuleTypeMapping()
    {
        RegisterDataToPcbMapping<SMDEntryData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_SMDPADEntryConstraint)constraint;
                r.SetState_Can_AnyAngle(data.AnyAngel);
                r.SetState_Can_Corner(data.Corner);
                r.SetState_Can_Side(data.Side);
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
        RegisterPcbToDataMapping<SMDEntryData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_SMDPADEntryConstraint)constraint;
                data.Priority = r.Priority();
                data.AnyAngel = r.GetState_Can_AnyAngle();
                data.Corner = r.GetState_Can_Corner();
                data.Side = r.GetState_Can_Side();
            });

        RegisterDataToPcbMapping<SMDNeckDownData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_SMDNeckDownConstraint)constraint;
                // NeckDown is unwrapped to its Value here and rebuilt with new(...) on the read
                // side, so the percent passes through unchanged in both directions.
                r.SetState_Percent(data.NeckDown.Value);
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
        RegisterPcbToDataMapping<SMDNeckDownData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_SMDNeckDownConstraint)constraint;
                data.Priority = r.Priority();
                data.NeckDown = new(r.GetState_Percent());
            });

        RegisterDataToPcbMapping<SMDToCornerData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_SMDToCornerConstraint)constraint;
                r.SetState_Distance(PcbHelper.ToPcbCoords(data.Distance));
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
        RegisterPcbToDataMapping<SMDToCornerData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_SMDToCornerConstraint)constraint;
                data.Priority = r.Priority();
                // CoordToMils yields a plain number of mils, and multiplying by Length.Mil turns
                // it back into a length, so a constraint distance reading 10 mils becomes 10 ×
                // Mil.
                data.Distance = PcbHelper.CoordToMils(r.GetState_Distance())*Melnotro.Data.Dimensional.Length.Mil;
            });

        RegisterDataToPcbMapping<SMDToPlaneData>(
            (data, constraint, provider) =>
            {
                var r = (IPCB_SMDToPlaneConstraint)constraint;
                r.SetState_Distance(PcbHelper.ToPcbCoords(data.Distance));
                (r as IPCB_Rule1)?.SetState_Priority(data.Priority);
            });
        RegisterPcbToDataMapping<SMDToPlaneData>(
            (constraint, data, provider) =>
            {
                var r = (IPCB_SMDToPlaneConstraint)constraint;
                data.Priority = r.Priority();
                data.Distance = PcbHelper.CoordToMils(r.GetState_Distance())*Melnotro.Data.Dimensional.Length.Mil;
            });
    }
}
