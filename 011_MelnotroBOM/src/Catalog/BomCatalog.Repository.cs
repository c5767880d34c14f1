using System.Linq;
using Melnotro.BOM.Repository;

namespace Melnotro.BOM.Catalog;

public partial class BomCatalog
{
    /// <summary>
    /// Makes the items follow the repository's components: a component whose item (same catalog
    /// item id and group parameter values) is not there yet gets a new item; items no component
    /// belongs to any more are removed. Existing items keep their supply data.
    /// </summary>
    protected virtual void UpdateFromRepository()
    {
        var components = Repository.Components.ToList();
        foreach (var component in components)
        {
            if (Items.Find(component) == null)
            {
                Items.Add(Factory.CreateItem(this, component.LinkedToVault(), component));
            }
        }

        var used = components.Select(component => Items.Find(component)).Where(item => item != null).ToList();
        foreach (var item in Items.Where(item => !used.Contains(item)).ToList())
        {
            Items.Remove(item);
        }
    }
}
