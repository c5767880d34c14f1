using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    /// <summary>
    /// The project variants the BOM manager reads, as the BOM was last built; a change of them is
    /// announced.
    /// </summary>
    public class BomVariationsSet
    {
        private readonly Func<IActiveBomManager> getManager;
        private IReadOnlyList<string> names = new List<string>();

        public BomVariationsSet(Func<IActiveBomManager> getManager)
        {
            this.getManager = getManager;
        }

        public IReadOnlyList<string> Names => names;

        public event EventHandler Changed;

        public void Update()
        {
            var current = (getManager()?.Variants ?? Enumerable.Empty<string>()).ToList();
            if (current.SequenceEqual(names))
                return;
            names = current;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
