/*
 * Calls the static Init method of a fixed list of project, model, reader, violation, compiler and
 * hierarchy classes in order, ignoring any exception. One catch wraps every call, so if an Init
 * throws, every Init after it is skipped and nothing is reported.
 */
using System;
using Melnotro.Sch.Base.Performance;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.Compilation.Log;

public static class LogBugFixExecutor
{
    public static void Run()
    {
        try
        {
            ProjectData.Init();
            ModelBuilder.Init();
            AnalyticsUtils.Init();
            DeviceManagedSheetsAnalyzer.Init();
            SchematicReaderAsync.Init();
            SchematicReaderSimpleSync.Init();
            // The global:: qualifier resolves the name from the root namespace, so no Utils or
            // ApplicationUtils type nested under Melnotro.Sch.Compilation can take its place.
            global::Melnotro.Sch.Core.Utils.ApplicationUtils.Init();
            ViolationsConsumer.Init();
            BackgroundCompiler.Init();
            ProjectCompiler.Init();
            ProjectContainer.Init();
            ParametersCollector.Init();
            HierarchyPath.Init();
        }
        catch (Exception)
        {
        }
    }
}
