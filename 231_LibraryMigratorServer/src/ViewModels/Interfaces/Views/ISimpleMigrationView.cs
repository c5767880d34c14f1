/*
 * Declares the simple migration dialog view; SimpleMigrationDialog prepares its view model when
 * this view raises ViewLoaded.
 */
using System;

namespace LibraryMigrator.Server.ViewModels.Interfaces.Views;

public interface ISimpleMigrationView : IDialogView
{
	event EventHandler<EventArgs> ViewLoaded;
}
