/*
 * Common view model contract: initialize with an optional options object, which is null by
 * default.
 */
namespace PDNAnalyzer.UI.Infrastructure.ViewModels;

public interface IViewModel
{
    void Initialize(object options = null);
}
