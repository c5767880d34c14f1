/*
 * Empty view model that MainViewModel uses as its initial placeholder view.
 */
using Melnotro.Altimade.UI.Infrastructure.ViewModels;

namespace Melnotro.Altimade.UI.ViewModels;

public class NoDataViewModel : ViewModelBase
{
}
