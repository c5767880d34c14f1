/*
 * Fills the dependency container for version control: host objects from the platform's global
 * state are registered as container-lived instances, local services are mapped to implementations,
 * and then the WPF, contracts and domain services bootstrappers add their registrations. Only then
 * is the server module resolved and the same object registered again under two platform
 * interfaces.
 */
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.InversionOfControl;
using DXP;
using RT_ClientServerInterface;
using RT_CollaborativeEditing.Interfaces;

namespace Melnotro.VersionControl
{
	public static class Bootstrapper
	{
		public static void Initialize( DependencyContainer container )
		{
			////Dependencies from DXP
			container
				.RegisterInstanceFactoryMethodFor<IClient>( GlobalVars.Client, Lifetime.Container )
				.RegisterInstanceFactoryMethodFor<RT_UIThemes.IUIThemeManager>( (RT_UIThemes.IUIThemeManager)GlobalVars.Client, Lifetime.Container )
				.RegisterInstanceFactoryMethodFor<IUIDialogManager>( GlobalVars.ClientApi.GetUIDialogManager(), Lifetime.Container )
				.RegisterInstanceFactoryMethodFor<IDXPWorkSpace>( GlobalVars.DXPWorkSpace, Lifetime.Container )
				.RegisterInstanceFactoryMethodFor<ICollaborativeEditingNotificationManager>( GlobalVars.Client.GetServerModuleByName( "CollaborativeEditing" ) as ICollaborativeEditingNotificationManager, Lifetime.Container )
				.Register<IVersionControlServerModule, VersionControlServerModule>( Lifetime.Container )
				.Register<RT_VCSFileNames.IVcsFileNames, VcsFileNames>()
				.Register<IParameterParser, Commands.ParameterParser>()
				.Register<IVcsCommandService, Commands.VcsCommandService>( Lifetime.Container )
				.RegisterInstance( container, Lifetime.Container );

			// These run before the module is resolved, so their registrations are available when
			// it is built.
			Wpf.Bootstrapper.Initialize( container );
			Contracts.Bootstrapper.Initialize( container );
			DomainServices.Bootstrapper.Initialize( container );

			// This one instance is what both registrations below hand out.
			var module = container.Resolve<IVersionControlServerModule>();
			// The direct cast throws if the module lacks IVcsManager, while the as-cast below
			// registers null instead.
			container.RegisterInstance<RT_VcsInterfaces.IVcsManager>( (RT_VcsInterfaces.IVcsManager)module, Lifetime.Container );
			container.RegisterInstance<RT_ClientServerInterface.IServerSecurity>( module as RT_ClientServerInterface.IServerSecurity, Lifetime.Container );
		}
	}
}
