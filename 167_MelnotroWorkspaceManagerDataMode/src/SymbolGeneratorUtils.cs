/*
 * Generates a schematic component symbol for a document, and defines the sides a symbol pin can
 * sit on. The generation method compiles the document and fills a SymbolOptions, either from the
 * parameter string in silent mode or from a user dialog. It then settles the component name and
 * runs a SymbolGenerator that shares those options. The resulting library path is written back
 * into the caller's parameter string.
 */
using System.Diagnostics.CodeAnalysis;
using DXP;
using EDP;
using EDP.DM;
using EDP.SdkServices;
using EDP.WEDIF;
using Melnotro.DotNetSupport;
using Melnotro.WorkspaceManager.CommonDataModel.Interfaces;
using Melnotro.WorkspaceManager.Core;
using RLib = RT_Library;
using Melnotro.WorkspaceManager;
using Melnotro.WorkspaceManager.DataModel;
using Melnotro.WorkspaceManager.DataModel.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel;

internal static class SymbolGeneratorUtils
{
    public static void Generate_SchematicComponentSymbol(RT_Workspace.IDocument aDocument, ref string parameters)
    {
        // With no document the method returns at once and leaves the parameters string unchanged.
        if (aDocument == null)
        {
            return;
        }

        aDocument.DM_Compile();
        SymbolOptions options = new SymbolOptions();
        SymbolGenerator generator = new SymbolGenerator(options);

        DXP.ParameterList paramList = new DXP.ParameterList(parameters);

        try
        {
            string parameter = null;
            if (paramList.GetParameterAsString("Silent", ref parameter) && DXP.StringUtils.SameText(parameter, "True"))
            {
                // in silent (scripted) mode, set options based on parameters, and use defaults where needed
                options.SetState(ref parameters);
            }
            else if (!BasicUtils.TheWorkspace.DialogManager.GetSymbolGeneratorOptionsFromUser(options))
            {
                // If the user cancels the dialog, the method stops before generating anything, and
                // parameters stays as it was passed in.
                return;
            }

            // Every path assigns a name here, so any name set earlier by SetState or by the dialog
            // is replaced. An explicit ComponentName parameter wins, then a non-empty Entity, then
            // the document's file name.
            if (!paramList.GetParameterAsString("ComponentName", ref parameter))
            {
                if (!string.IsNullOrEmpty(options.Entity))
                {
                    options.ComponentName = options.Entity;
                }
                else
                {
                    options.ComponentName = System.IO.Path.GetFileName(aDocument.DM_FullPath());
                }
            }
            else
            {
                options.ComponentName = parameter;
            }
            options.TopLevelDocument = aDocument.DM_FullPath();
            // Generation runs only after TopLevelDocument is set. Its returned path is added as
            // LibraryPath, replacing any earlier value, and the whole list is serialised back into
            // parameters.
            string generatedLibPath = generator.GenerateComponent();
            paramList.AddOrReplaceParameter("LibraryPath", generatedLibPath);
            parameters = paramList.ToString();
        }
        finally
        {
            generator = null;
            options = null;
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1712:AvoidEnumsWithM", Justification = "By design")]
    public enum SymbolSide
    {
        /// <summary>
        /// Left
        /// </summary>
        eSymbolSide_Left,

        /// <summary>
        /// Right
        /// </summary>
        eSymbolSide_Right,

        /// <summary>
        /// Top
        /// </summary>
        eSymbolSide_Top,

        /// <summary>
        /// Bottom
        /// </summary>
        eSymbolSide_Bottom
    }
}
