/*
 * Imports a project settings document by wrapping one step in start and stop progress messages;
 * that step reads no settings and only sets the kind reported through DocKind.
 */
namespace SDKImporter.KiCad.SCH;

using System;
using Melnotro.Btf;
using Melnotro.Btf.Model;
using KiCadLib.SCH;

internal class ProFileImporter : DocumentImporter
{
    /// <summary>
    /// Stays null until Run reaches ImportProjectSettings, so DocKind returns null before then.
    /// </summary>
    private string docKind;

    private new ProDocument Document
    {
        get { return (ProDocument)base.Document; }
    }

    public ProFileImporter(Project project, KiCadLib.Document document, ImporterOptions options) :
       base(project, document, options)
    {
    }

    protected override string FileFormat
    {
        get { return "Project settings"; }
    }

    protected override string DocKind
    {
        get { return docKind; }
    }

    public override void Run(global::RT_Importer.IHandler_Status importStatus)
    {
        base.Run(importStatus);
        StartProgress(String.Format("Importing {0} ...", Document.SrcFileName));
        ImportProjectSettings();
        StopProgress(String.Format("Imported {0}", Document.SrcFileName));
    }

    /// <summary>
    /// Reads nothing from Document and only sets the kind.
    /// </summary>
    private void ImportProjectSettings()
    {
        // We do not import KiCad project settings.
        docKind = "SCHLIB";
    }
}
