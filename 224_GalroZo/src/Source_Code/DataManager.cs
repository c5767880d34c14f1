/*
 * Gives thin static access to the DXP workspace global: the focused project and document, the
 * document's kind and file name, the main window handle, and the project's board part number
 * parameter. Each call queries the workspace again, so the result follows whatever has focus at
 * that moment.
 */
using System;
using DXP;
using EDP;
using System.IO;
using RT_Workspace;

namespace GalroZo.Source_Code
{
internal static class DataManager
{
    
    public static IProject GetCurrentProject()
    {
        // The as-cast yields null when nothing is focused or the focused item is not an IProject.
        var currentProject = (IDXPWorkSpaceHelper.DM_FocusedProject(DXP.GlobalVars.DXPWorkSpace) as IProject);
        return currentProject;
    }

    public static IDocument GetCurrentDocument()
    {
        var currentDoc = (IDXPWorkSpaceHelper.DM_FocusedDocument(DXP.GlobalVars.DXPWorkSpace) as IDocument);
        return currentDoc;
    }

    public static string GetCurrentDocumentType()
    {
        var doucmentType = GetCurrentDocument()?.DM_DocumentKind();

        return doucmentType;
    }

    public static uint GetMainWindowHandle()
    {
        // The native handle is widened to a 64-bit integer and then cast to uint.
        return (uint)IClientHelper.GetRealMainWindowHandle(DXP.GlobalVars.Client).ToInt64();
    }

    public static string GetCurrentDocumentName()
    {
        var currentDocument = GetCurrentDocument();
        // Returns only the file name without its directory. Returns null when there is no focused
        // document or it has no file name.
        return currentDocument?.DM_FileName() != null ? Path.GetFileName(currentDocument.DM_FileName()) : null;
    }


    public static string GetBoardPartNumber()
    {
        IProject project = GetCurrentProject();
        // A focused project is required. Parameters are scanned in order and the first one named
        // Board Part Number, compared ignoring case, supplies the value. Null is returned if none
        // matches.
        for (int i = 0; i < project.DM_ParameterCount(); i++)
        {
            IParameter parameter = ((IDMObject) project).DM_Parameters(i);
          
            if (string.Equals(parameter.DM_Name(), "Board Part Number", StringComparison.InvariantCultureIgnoreCase))
            {
                return parameter.DM_Value();
            }
        }

        return null;
    }

    public static bool BoardPartNumberExists()
    {
        // A parameter that exists but has an empty value counts as absent.
        return !string.IsNullOrEmpty(GetBoardPartNumber());
    }

}
}
