/*
 * Holds per-folder settings: an optional component template, which is null until assigned, and a
 * list of visible parameter names that starts empty.
 */
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using System.Collections.Generic;

namespace LibraryMigrator.Engine
{
    public class FolderAttributes
    {
        public ComponentTemplate ComponentTemplate { get; set; }
        
        public List<string> VisibleParameterList { get; set; }

        public FolderAttributes()
        {
            ComponentTemplate = null;
            VisibleParameterList = new List<string>();
        }
    }
}
