/*
 * Resolves the server search source provider and, if Resolve returns one, asks it to update its
 * search source.
 */
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Generics;

public class GenericComponentsExternalInteraction
{
    public static void UpdateGenericsCache(ViewContainer container)
    {
        container.Resolve<IServerSearchSourceProvider>()?.UpdateSearchSource();
    }
}
