/*
 * Builds an in-memory list of design variants from a workspace project and answers lookups on it
 * by index, name or ID. The constructor fills the list once from the project's variants, using
 * each variant's unique ID as the ID and its description as the name. It then resolves the current
 * variant by ID. NewVariant can append more entries afterwards.
 */
using RT_PCB;
using RT_Workspace;
using DXP;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Melnotro.PCB.FullComponents
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DesignVariantList : IPCB_DesignVariants, IPCB_DesignVariants_Extender
    {
        private readonly List<IPCB_DesignVariant> _list;
        /// <summary>
        /// Null when there is no project, no current project variant, or no listed variant with
        /// that ID.
        /// </summary>
        private IPCB_DesignVariant _current;

        public DesignVariantList(IProject project)
        {
            _list = new List<IPCB_DesignVariant>();
            LoadDataFromProject(project);
        }

        public IPCB_DesignVariant GetCurrent()
        {
            return _current;
        }

        public int GetCount()
        {
            return _list.Count;
        }

        public IPCB_DesignVariant GetDesignVariant(int index)
        {
            return _list[index];
        }

        public IPCB_DesignVariant GetDesignVariantByName(string variantName)
        {
            // Names are matched through AnsiSameText. With duplicates the first match wins, and
            // null is returned when nothing matches.
            return _list.FirstOrDefault(designVariant => StringUtils.AnsiSameText(designVariant.GetName(), variantName));
        }

        public IPCB_DesignVariant GetDesignVariantByID(string variantId)
        {
            return _list.FirstOrDefault(designVariant => StringUtils.AnsiSameText(designVariant.GetVariantID(), variantId));
        }

        public IPCB_DesignVariant NewVariant(string variantId, string name)
        {
            // No check for an existing ID is made, so a duplicate is appended and ID lookups keep
            // returning the earlier entry.
            IPCB_DesignVariant result = new DesignVariant(variantId, name);
            _list.Add(result);
            return result;
        }

        private void LoadDataFromProject(IProject project)
        {
            _list.Clear();
            _current = null;

            if (project == null)
                return;

            for (int i = 0; i < project.DM_ProjectVariantCount(); i++)
            {
                var projectVariant = project.DM_ProjectVariants(i);
                IPCB_DesignVariant designVariant = new DesignVariant(projectVariant.DM_UniqueId(), projectVariant.DM_Description());
                _list.Add(designVariant);
            }

            if (project.DM_CurrentProjectVariant() != null)
            {
                _current = GetDesignVariantByID(project.DM_CurrentProjectVariant().DM_UniqueId());
            }
        }

    }
}
