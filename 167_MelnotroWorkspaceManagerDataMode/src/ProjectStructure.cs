/*
 * Holds a project's structure records and stores them in a text file next to the project file, one
 * record per line as its pipe-separated parameter string. SaveToFile writes the current items, or
 * deletes the file when there are none. LoadFromFile clears the items and rebuilds them from that
 * file. BuildStructure is set false on construction and is not read in this file.
 */
using System.IO;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
using WS_Interfaces;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ProjectStructure : Structure
    {
        public ProjectStructure(Project aProject) : base()
        {
            fProject = aProject;
            BuildStructure = false;
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new ProjectStructureAdapter(this);
        }

        /// <summary>
        /// Appends "Structure" to the project's full path, so "Proj.prj" becomes
        /// "Proj.prjStructure".
        /// </summary>
        public string FileName()
        {
            return fProject.ProjectFullPath() + "Structure";
        }

        /// <summary>
        /// A write failure raised as IOException is reported as an error against the project file
        /// in the messages manager and goes no further. Both the success and the failure paths
        /// return before the delete step, which therefore runs only when there are no items.
        /// </summary>
        public void SaveToFile()
        {
            if (ItemCount > 0)
            {
                TStringList lines = new TStringList();
                try
                {
                    int itemCount = ItemCount;
                    for (int i = 0; i < itemCount; i++)
                    {
                        lines.Add(GetItem(i).ParamString);
                    }
                    try
                    {
                        lines.SaveToFile(FileName(), null);
                        return;
                    }
                    catch (IOException exception)
                    {
                        EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().AddMessage("[" + RT_ClientServerInterface.Consts.cErrorLevelStrings[TErrorLevel.eErrorLevelError] + "]", exception.Message, "Project Structure", fProject.ProjectFileName(), string.Empty, string.Empty, RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[TErrorLevel.eErrorLevelError], false, string.Empty, string.Empty);
                        return;
                    }
                }
                finally
                {
                    lines = null;
                }
            }
            if (File.Exists(FileName()))
            {
                File.Delete(FileName());
            }
        }

        /// <summary>
        /// A missing file leaves the structure empty. Lines without a Record parameter are skipped.
        /// Each kept line creates an item typed by its Record value, then receives all of the
        /// line's parameters, Record included.
        /// </summary>
        public void LoadFromFile()
        {
            Clear();
            if (!File.Exists(FileName()))
            {
                return;
            }
            TStringList lines = new TStringList();
            lines.LoadFromFile(FileName());
            int lineCount = lines.Count;
            for (int i = 0; i < lineCount; i++)
            {
                ParameterList parameterList = new ParameterList(lines[i]);
                string aValue = null;
                if (parameterList.GetParameterAsString("Record", ref aValue))
                {
                    AddItem(aValue).AddParamString(lines[i]);
                }
            }
        }

        public bool BuildStructure { get; set; }

        private Project fProject;
    }
}
