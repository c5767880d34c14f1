/*
 * Gathers facts about a project's schematics and sends them to analytics under the "SCH.Project"
 * scope. SendStatistics first walks every sheet off the main context, collecting yes/no flags for
 * hidden pins, internal pull-up or pull-down pins, pin function names and component classes. On
 * the same walk it counts text frames that use parameters and the links found in text frames. It
 * then reports all of these, plus the externally set sheet symbol designator flag, inside one
 * main-context call. A missing project or a project with no sheets sends nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Core.Performance
{
    public class ProjectContentTracker
    {
        private const string ScopeName = "SCH.Project";
        private const string HiddenPinsExist = "HiddenPinsExist";
        private const string InternalPullUpDownResistorsExist = "InternalPullUpDownResistorsExist";
        private const string ComponentClasses = "ComponentClasses";
        private const string AlternativeNamesForMultifunctionalPins = "AlternativeNamesForMultifunctionalPins";
        private const string SheetSymbolDesignatorSpecialStringExist = "SheetSymbolDesignatorSpecialStringExist";
        private const string ParametersUsedInTextFramesOrNotes = "ParametersUsedInTextFramesOrNotes";
        private const string TotalReferenceInTextFrames = "TotalReferenceInTextFrames";
        private const string ReferenceToDesignatorsInTextFrames = "ReferenceToDesignatorsInTextFrames";
        private const string ReferenceToNetsInTextFrames = "ReferenceToNetsInTextFrames";

        private readonly ProjectData projectData;

        /// <summary>
        /// Set from outside this class and passed through to analytics unchanged.
        /// </summary>
        public bool SheetSymbolDesignatorInUse { get; set; }

        public ProjectContentTracker(ProjectData projectData)
        {
            this.projectData = projectData;
        }

        public void SendStatistics()
        {
            if (projectData == null)
            {
                return;
            }

            if (projectData.Schematics.Count == 0)
            {
                return;
            }

            // The scan runs before switching to the main context, so only the tracking calls run
            // there.
            ProcessSchematics(out bool hasProjectHiddenPins, out bool hasInternalPullUpDownResistors, out bool hasComponentClasses, out bool hasCustomNamesForMultifunctionalPins, out int textFramesWithParametersCount, out var referenceInTextFrames);

            ContextSwitcher.MainContextSync(() =>
            {
                AnalyticsUtils.TrackBool(ScopeName, HiddenPinsExist, hasProjectHiddenPins);
                AnalyticsUtils.TrackBool(ScopeName, InternalPullUpDownResistorsExist, hasInternalPullUpDownResistors);
                AnalyticsUtils.TrackBool(ScopeName, ComponentClasses, hasComponentClasses);
                AnalyticsUtils.TrackBool(ScopeName, AlternativeNamesForMultifunctionalPins, hasCustomNamesForMultifunctionalPins);
                AnalyticsUtils.TrackBool(ScopeName, SheetSymbolDesignatorSpecialStringExist, SheetSymbolDesignatorInUse);
                AnalyticsUtils.TrackValue(ScopeName, ParametersUsedInTextFramesOrNotes, textFramesWithParametersCount);

                // The total covers links of every object id, not only the two kinds reported
                // separately below.
                int total = referenceInTextFrames.Select(i => i.Value).Sum();
                AnalyticsUtils.TrackValue(ScopeName, TotalReferenceInTextFrames, total);
                // TryGetValue writes 0 when the id is missing, so a project without such links
                // reports 0 rather than keeping the total.
                referenceInTextFrames.TryGetValue(TWorkspaceObjectId.eWOB_ComponentCrossRefSheetName, out total);
                AnalyticsUtils.TrackValue(ScopeName, ReferenceToDesignatorsInTextFrames, total);
                referenceInTextFrames.TryGetValue(TWorkspaceObjectId.eWOB_NetCrossSheetName, out total);
                AnalyticsUtils.TrackValue(ScopeName, ReferenceToNetsInTextFrames, total);
            });
        }

        private void ProcessSchematics(out bool hasProjectHiddenPins, out bool hasInternalPullUpDownResistors, out bool hasComponentClasses, out bool hasCustomNamesForMultifunctionalPins, out int textFramesWithParametersCount, out Dictionary<TWorkspaceObjectId, int> referenceInTextFrames)
        {
            hasProjectHiddenPins = false;
            hasInternalPullUpDownResistors = false;
            hasComponentClasses = false;
            hasCustomNamesForMultifunctionalPins = false;
            referenceInTextFrames = new Dictionary<TWorkspaceObjectId, int>();
            textFramesWithParametersCount = 0;
            foreach (var schematicData in projectData.Schematics.Values)
            {
                // Once all three pin flags are true, pins on the remaining sheets are not scanned.
                if (!hasProjectHiddenPins || !hasInternalPullUpDownResistors || !hasCustomNamesForMultifunctionalPins)
                {
                    ProcessPins(schematicData, ref hasProjectHiddenPins, ref hasInternalPullUpDownResistors, ref hasCustomNamesForMultifunctionalPins);
                }

                if (!hasComponentClasses)
                {
                    ProcessParameterSets(schematicData, ref hasComponentClasses);
                }

                // Text frames are counted on every sheet, since this is a count and not a flag.
                ProcessTextFrames(schematicData, ref textFramesWithParametersCount);

                // count total references and alias key
                if (schematicData.HasAnyTextsWithLinks())
                {
                    // Counts are summed per object id across sheets, e.g. 2 net links on one sheet
                    // and 3 on another give 5.
                    foreach (var item in schematicData.GetLinksInTextFrameCountByObjectId())
                    {
                        if (referenceInTextFrames.ContainsKey(item.Key))
                        {
                            referenceInTextFrames[item.Key] += item.Value;
                        }
                        else
                        {
                            referenceInTextFrames[item.Key] = item.Value;
                        }
                    }
                }
            }
        }

        private void ProcessPins(SchematicData schematicData, ref bool hasProjectHiddenPins, ref bool hasInternalPullUpDownResistors, ref bool hasCustomNamesForMultifunctionalPins)
        {
            foreach (var pinData in schematicData.GetCoreObjectsByType<Pin>())
            {
                if (!hasProjectHiddenPins && pinData.SchData.GetIsHidden())
                {
                    hasProjectHiddenPins = true;
                }

                // Either internal pull-down or internal pull-up inner symbol sets the flag.
                if (!hasInternalPullUpDownResistors && pinData.SchData.GetSymbolInner().OneOf(TIeeeSymbol.eInternalPullDown, TIeeeSymbol.eInternalPullUp))
                {
                    hasInternalPullUpDownResistors = true;
                }

                if (!hasCustomNamesForMultifunctionalPins)
                {
                    // A pin counts if it has any selected or any defined functions.
                    if (pinData.SchData.GetSelectedFunctions().GetFunctionCount() > 0 || pinData.SchData.GetDefinedFunctions().GetFunctionCount() > 0)
                    {
                        hasCustomNamesForMultifunctionalPins = true;
                    }
                }

                // Stops scanning this sheet as soon as every flag is set, since no pin can change
                // them further.
                if (hasProjectHiddenPins && hasInternalPullUpDownResistors && hasCustomNamesForMultifunctionalPins)
                {
                    return;
                }
            }
        }

        private void ProcessParameterSets(SchematicData schematicData, ref bool hasComponentClasses)
        {
            foreach (var parameterSet in schematicData.GetObjectsByType<ParameterSet>())
            {
                // One parameter set with a component class is enough for the project-wide flag.
                if (parameterSet.GetComponentClasses().Count != 0)
                {
                    hasComponentClasses = true;
                    break;
                }
            }
        }

        private void ProcessTextFrames(SchematicData schematicData, ref int textFramesWithParametersCount)
        {
            foreach (var textFrame in schematicData.SchData.GetObjectsSafe<ISchDataTextFrame>())
            {
                var text = textFrame.GetText();
                if (FormulasUtils.IsTextFrameFormulaString(text))
                {
                    // A frame adds one at most, however many formulas it has, and only when at
                    // least one of them is not escaped.
                    if (FormulasUtils.ParseTextFrameFormulas(text).Any(f => !FormulasUtils.IsTextFrameFormulaEscaped(f)))
                    {
                        ++textFramesWithParametersCount;
                    }
                }
            }
        }
    }
}
