/*
 * Exports the folder view plugin through MEF and caches one control per id. A request returns the
 * matching control's view model and creates the control on first use. Dispose empties the cache.
 */
using VaultExplorer.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Plugins.FolderView.Wpf
{
    [Export(typeof(IFolderViewPlugin))]
    public class FolderViewPlugin : IFolderViewPlugin
    {
        readonly List<FolderMainView> controls = new();

        public IFolderViewMain GetView(string id)
        {
            // Ids are compared with case-sensitive ordinal equality, so "A" and "a" get separate
            // controls.
            var control = controls.FirstOrDefault(i => i.Id == id);

            if (control is null)
            {
                control = new FolderMainView(id);

                controls.Add(control);
            }

            return control.ViewModel;
        }

        public void Dispose() => controls.Clear();
    }
}
