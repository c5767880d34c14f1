/*
 * Contract for view models that react to a change of unit system.
 */
namespace Melnotro.Altimade.UI.Infrastructure.ViewModels
{
	public interface IDimensionalViewModel
	{
		void ChangeUnitSystem();
	}
}
