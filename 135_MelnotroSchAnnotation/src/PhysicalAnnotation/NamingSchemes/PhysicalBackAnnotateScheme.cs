/*
 * Renames components from a WAS-IS file chosen by the user, in which each line holds an old
 * designator and a new one separated by a space. Initialization asks for the file and reads all
 * its lines, and stops when nothing is chosen or the file is empty. DoAnnotate then applies the
 * lines in file order to the annotable components only. Each problem is written to the workspace
 * message list as it occurs, and all of them are summed up in one error dialog at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Utils;
using DMObjectInteraction.Interfaces;
using DXP;
using rt_basic;
using RT_Annotation;
using RT_Workspace;

namespace Melnotro.Sch.Annotation.PhysicalAnnotation.NamingSchemes;

internal class PhysicalBackAnnotateScheme : PhysicalNamingScheme
{
    /// <summary>
    /// The message class passed with every back-annotation message.
    /// </summary>
    private const int ComponentMessageClass = 76;

    private string wasIsFile;
    private List<string> wasIsRecords;

    public PhysicalBackAnnotateScheme()
    {
        Name = "Back-Annotate";
    }

    protected override bool DoAnnotationInitialize(PhysicalAnnotator annotator)
    {
        if (!base.DoAnnotationInitialize(annotator))
            return false;

        // The base step runs first, so part state is backed up before this scheme can fail. The
        // dialog starts in the project's folder. An empty path means there was no workspace or no
        // file was chosen, and annotation stops.
        wasIsFile = GetBackAnnotationFile(Path.GetDirectoryName(annotator.GetProject().DM_ProjectFullPath()));
        if (string.IsNullOrEmpty(wasIsFile))
            return false;

        // Every line is kept, including blank ones, and records are parsed only in DoAnnotate.
        wasIsRecords = File.ReadLines(wasIsFile)
            .ToList();

        if (wasIsRecords.Count <= 0)
        {
            const string caption = "Back-Annotate";
            // The message is added only when a workspace resolves, but the error dialog is shown
            // either way.
            IoCProvider.ResolveOptional<IWorkspace>()?.DM_MessagesManager()
                .AddMessage("[Back Annotate Error]", "Empty WAS-IS File",
                    caption, wasIsFile, string.Empty, string.Empty, ComponentMessageClass, false,
                    string.Empty, string.Empty);
            Utils.ShowError($"'No WAS-IS Records Found in {Path.GetFileName(wasIsFile)}", "");
            return false;
        }

        return true;
    }

    protected override void DoAnnotate(PhysicalAnnotator annotator, List<PhysicalComponent> fixedComponents,
        List<PhysicalComponent> annotableComponents)
    {
        var changedList = new List<PhysicalComponent>();

        var invalidRecordCount = 0;
        var lockedDesignatorCount = 0;
        var missingPartCount = 0;
        const string caption = "Back-Annotate";

        foreach (var wasIs in wasIsRecords)
        {
            // The line is split at its first space, so "R1 R5" gives the old designator "R1" and
            // the new one "R5". Anything after that space, including further spaces, becomes part
            // of the new designator.
            var wasAreRecordExists = false;
            const char separator = ' ';
            var recordSeparatorIndex = wasIs.IndexOf(separator);
            // A line with no space at all is passed over with no message and no count.
            if (recordSeparatorIndex >= 0)
            {
                var wasDesignator = wasIs.Substring(0, recordSeparatorIndex);
                var isDesignator = wasIs.Substring(recordSeparatorIndex + 1);

                if (wasDesignator != string.Empty && isDesignator != string.Empty)
                    wasAreRecordExists = true;

                if (wasAreRecordExists)
                {
                    var componentFound = 0;
                    // Every not-yet-changed component carrying the old designator, compared
                    // without case, gets the new one. Components in changedList are skipped so
                    // that a later line cannot rename them again. With "R1 R2" followed by "R2
                    // R3", the component that was R1 stays R2, and only a component that started
                    // as R2 becomes R3.
                    foreach (var physicalComponent in annotableComponents)
                        if (!changedList.Contains(physicalComponent) &&
                            string.Equals(physicalComponent.NewPhysicalDesignator, wasDesignator,
                                System.StringComparison.OrdinalIgnoreCase))
                        {
                            physicalComponent.SetNewPhysicalDesignator_Index(isDesignator);

                            changedList.Add(physicalComponent);
                            componentFound += 1;
                        }

                    // No component carried the old designator, so the line is reported and counted
                    // as a missing part.
                    if (componentFound == 0)
                    {
                        IoCProvider.ResolveOptional<IWorkspace>()?.DM_MessagesManager().AddMessage(
                            "[Back Annotate Error]", $"Failed to find component: {wasDesignator}",
                            caption, wasIsFile, string.Empty, string.Empty, ComponentMessageClass, false,
                            string.Empty, string.Empty);
                        missingPartCount += 1;
                    }
                }
                else
                {
                    // A record with an empty side, such as a line that starts with a space, is
                    // counted as invalid.
                    IoCProvider.ResolveOptional<IWorkspace>()?.DM_MessagesManager()
                        .AddMessage("[Back Annotate Error]", $"Invalid WAS-IS Record: {wasIs}",
                            caption, wasIsFile, string.Empty, string.Empty, ComponentMessageClass, false,
                            string.Empty, string.Empty);
                    invalidRecordCount += 1;
                }
            }
        }

        // The summary dialog appears only when at least one count is nonzero, and it lists each
        // count.
        if (invalidRecordCount + lockedDesignatorCount + missingPartCount != 0)
        {
            Utils.ShowError(
                $"Errors found during WAS-IS processing {Environment.NewLine}" +
                $"{invalidRecordCount}  Invalid Records {Environment.NewLine}" +
                $"{lockedDesignatorCount}  Attempts to change locked designators {Environment.NewLine}" +
                $"{missingPartCount}  Missing Parts", "");
        }
    }

    /// <summary>
    /// Opens the workspace's file dialog with the ECO file filter and single selection, and returns
    /// the first selected path. It returns an empty string when there is no workspace or nothing
    /// was selected.
    /// </summary>
    private string GetBackAnnotationFile(string folderPath)
    {
        var filePath = string.Empty;
        const string title = "Choose WAS-IS File for Back-Annotation from PCB";
        var workspace = IoCProvider.ResolveOptional<IWorkspace>();
        if (workspace == null)
            return filePath;

        workspace.DM_RunOpenDocumentDialog(title,
            false,
            ref folderPath,
            TFilterKind.eFilter_ECOFiles,
            1, // single select
            out var filePaths);   // selected files

        if (filePaths != null && filePaths.GetCount() > 0)
            filePath = filePaths.GetItem(0);

        return filePath;
    }
}
