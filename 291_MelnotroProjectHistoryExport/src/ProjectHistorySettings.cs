/*
 * Holds the history period for the export, from PeriodFrom to PeriodTo, and round-trips it through
 * the host's parameter string. Defaults are Latest to Now. Export always writes a Record marker
 * and writes each period only when it is non-null. Import ignores any text whose Record marker
 * doesn't match, case-insensitively.
 */
using System;
using EDP;
using DXP;
using Melnotro.ProjectHistory.Export.UI.Models;
using Melnotro.ProjectHistory.Export.ExportSettingsUI;
using static Melnotro.ProjectHistory.Export.ProjectHistorySettings;

namespace Melnotro.ProjectHistory.Export
{
    public class ProjectHistorySettings : IProjectHistorySettings, IOutputSettings
    {
        public ProjectHistorySettings()
        {
            ResetToDefault();
        }

        public RevisionModel PeriodFrom { get; set; }

        public RevisionModel PeriodTo { get; set; }

        public string ExportToParameters()
        {
            ParameterList parameterList = new ParameterList();
            parameterList.AddParameter("Record", "ProjectHistoryExportView");
            if (PeriodFrom != null)
            {
                parameterList.AddParameter("PeriodFrom", PeriodFrom.ToString());
            }
            if (PeriodTo != null)
            {
                parameterList.AddParameter("PeriodTo", PeriodTo.ToString());
            }
            return parameterList.ToString();
        }

        public void ImportFromParameters(string argParameters)
        {
            ParameterList parameterList = new ParameterList(argParameters);
            Parameter parameter = parameterList.FindParameter("Record");
            if (parameter == null || !"ProjectHistoryExportView".Equals(parameter.Value, StringComparison.OrdinalIgnoreCase))
            {
                // A missing or foreign record leaves the current periods unchanged.
                return;
            }
            // Once the record matches, a missing or unparsable period becomes null rather than
            // keeping its default.
            PeriodFrom = ReadFromParameter("PeriodFrom", parameterList);
            PeriodTo = ReadFromParameter("PeriodTo", parameterList);
        }

        private RevisionModel ReadFromParameter(string name, ParameterList parameterList)
        {
            // An absent parameter is read as an empty string, which goes to TryParse like any
            // other value.
            if (!RevisionModel.TryParse(parameterList.GetParameterValueDef(name, ""), out var value))
            {
                return null;
            }
            return value;
        }

        public void ResetToDefault()
        {
            PeriodFrom = new RevisionModel(RevisionOptionKind.Latest);
            PeriodTo = new RevisionModel(RevisionOptionKind.Now);
        }

        public class Consts
        {
            public const string ProjectHistoryExportView = "ProjectHistoryExportView";

            public const string ParamNameRecord = "Record";
        }
    }
}
