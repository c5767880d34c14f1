/*
 * Declares the advanced migration view, which raises ViewLoaded.
 */
using System;

namespace LibraryMigrator.Server.ViewModels.Interfaces.Views;

public interface IAdvancedMigrationView : IBaseView
{
	event EventHandler<EventArgs> ViewLoaded;
}
