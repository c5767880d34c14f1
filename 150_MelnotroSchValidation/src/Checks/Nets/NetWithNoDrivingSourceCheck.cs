/*
 * Reports a signal that has objects needing a driver but nothing that drives it. The project-level
 * Visit stores the hierarchy mode for sheet-entry matching and must run before the signal visits.
 * For each signal the three counters are reset. Pins are classified first, then ports and sheet
 * entries, each by electrical type, as valid, driving, passive, or valid only. Any other object
 * counts as both valid and passive. A violation follows when something is valid, nothing drives,
 * and not every valid object is passive.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class NetWithNoDrivingSourceCheck : ProjectViolationCheck
    {
        /// <summary>
        /// Per-signal tallies held in fields so the helper methods can bump them; VisitSignal
        /// zeroes them before each signal.
        /// </summary>
        private int validObjectsCount;
        private int drivingSourcesCount;
        private int passivesCount;
        private TFlattenMode projectHierarchyMode;

        public NetWithNoDrivingSourceCheck() : base(
            TErrorKind.eParamDeclBadModel)
        {
        }

        public override void Visit(Core.Design.ProjectData project, CompiledData compiledData)
        {
            base.Visit(project, compiledData);

            projectHierarchyMode = compiledData.HierarchyMode;
        }

        public override void VisitSignal(SignalInfo signal)
        {
            validObjectsCount = 0;
            drivingSourcesCount = 0;
            passivesCount = 0;

            foreach (PinInfo pinInfo in signal.GetAllPins())
            {
                CheckPin(pinInfo);
            }

            foreach (ObjectInfo objectInfo in signal.Objects)
            {
                switch (objectInfo.Type)
                {
                    case TObjectId.ePort:
                        CheckPort((PortInfo)objectInfo);
                        break;
                    case TObjectId.eSheetEntry:
                        CheckSheetEntry((SheetEntryInfo)objectInfo);
                        break;
                    // Net labels and other objects count as valid and passive, so on their own
                    // they can never push passives below the valid count.
                    default:
                        validObjectsCount++;
                        passivesCount++;
                        break;
                }
            }

            // Example: one input pin and one passive pin give valid 2, driving 0, passive 1, so
            // the signal is reported. Two passive pins give valid 2 and passive 2, so they are
            // not.
            if (validObjectsCount > 0 && drivingSourcesCount == 0 && passivesCount < validObjectsCount)
            {
                AddViolation(new NetWithNoDrivingSource(TErrorKind.eParamDeclBadModel, signal, Schematics),
                    SuppressionProvider.GetNoErcsCollectiveInfo(signal));
            }
        }

        private void CheckPin(PinInfo pinInfo)
        {
            // Jumper pins are left out of every count.
            if (UDMUtils.IsJumperPin(pinInfo))
            {
                return;
            }

            validObjectsCount++;
            TPinElectrical electricalType = pinInfo.Value.SchData.GetElectrical();
            Check(electricalType, TObjectId.ePin);
        }

        private void CheckPort(PortInfo portInfo)
        {
            Core.Design.Port port = portInfo.Value;
            // A port that matches a sheet entry in the project structure is left out entirely, as
            // if it were absent.
            if (Compilation.ModelUtils.StructureNavigator.HasPortAnyMatchingSheetEntries(port, CompiledData.ProjectStructure, CompiledData.Project.Schematics))
            {
                return;
            }

            validObjectsCount++;
            // The port's IO type, together with whether it touches a harness, is mapped onto a pin
            // electrical type so the shared classification can apply.
            TPinElectrical electricalType = SchematicUtils.ConvertToPinElectrical(port.SchData.GetIOType(), IsConnectedToHarness(port));
            Check(electricalType, TObjectId.ePort);
        }

        private void CheckSheetEntry(SheetEntryInfo sheetEntryInfo)
        {
            Core.Design.SheetEntry sheetEntry = sheetEntryInfo.Value;
            // A sheet entry matched by a port under the stored hierarchy mode is left out
            // entirely.
            if (Compilation.ModelUtils.StructureNavigator.HasSheetEntryAnyMatchingPorts(sheetEntry, Schematics, projectHierarchyMode))
            {
                return;
            }
            
            validObjectsCount++;
            TPinElectrical electricalType =
                SchematicUtils.ConvertToPinElectrical(sheetEntry.SchData.GetIOType(), IsConnectedToHarness(sheetEntry));
            Check(electricalType, TObjectId.eSheetEntry);
        }

        /// <summary>
        /// A type in neither list, such as an input pin, counts only as valid, and that is what can
        /// leave passives below the valid count.
        /// </summary>
        private void Check(TPinElectrical electricalType, TObjectId objectType)
        {
            if (IsDrivingSourceType(electricalType, objectType))
            {
                drivingSourcesCount++;
            }
            else if (IsPassiveType(electricalType, objectType))
            {
                passivesCount++;
            }
        }

        /// <summary>
        /// The rules differ by object kind. A port drives when it is input or IO, a sheet entry
        /// when it is output or IO, and a pin for IO, output, open collector, HiZ, open emitter or
        /// power.
        /// </summary>
        private bool IsDrivingSourceType(TPinElectrical electricalType, TObjectId objectType)
        {
            switch (objectType)
            {
                case TObjectId.ePin:
                {
                    switch (electricalType)
                    {
                        case TPinElectrical.eElectricIO:
                        case TPinElectrical.eElectricOutput:
                        case TPinElectrical.eElectricOpenCollector:
                        case TPinElectrical.eElectricHiZ:
                        case TPinElectrical.eElectricOpenEmitter:
                        case TPinElectrical.eElectricPower:
                            return true;
                    }

                    break;
                }

                case TObjectId.ePort:
                {
                    switch (electricalType)
                    {
                        case TPinElectrical.eElectricInput:
                        case TPinElectrical.eElectricIO:
                            return true;
                    }

                    break;
                }

                case TObjectId.eSheetEntry:
                {
                    switch (electricalType)
                    {
                        case TPinElectrical.eElectricIO:
                        case TPinElectrical.eElectricOutput:
                            return true;
                    }

                    break;
                }
            }

            return false;
        }

        /// <summary>
        /// A pin is passive only for eElectricPassive. For ports and sheet entries, open collector,
        /// HiZ, open emitter and power also count as passive, whereas the same types make a pin a
        /// driver.
        /// </summary>
        private bool IsPassiveType(TPinElectrical electricalType, TObjectId objectType)
        {
            switch (objectType)
            {
                case TObjectId.ePin:
                {
                    if (electricalType == TPinElectrical.eElectricPassive)
                    {
                        return true;
                    }

                    break;
                }

                case TObjectId.ePort:
                case TObjectId.eSheetEntry:
                {
                    switch (electricalType)
                    {
                        case TPinElectrical.eElectricOpenCollector:
                        case TPinElectrical.eElectricPassive:
                        case TPinElectrical.eElectricHiZ:
                        case TPinElectrical.eElectricOpenEmitter:
                        case TPinElectrical.eElectricPower:
                            return true;
                    }

                    break;
                }
            }

            return false;
        }
    }
}
