/*
 * Drives a server connection dialog that lists only Design workspace connections, plus an optional
 * Custom entry. The dialog closes with a true result once a login or server-connection event
 * arrives while the state is Connected. Its width and height start at defaults, and are saved and
 * loaded through the settings manager under one dialog key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ServerConnectionDialog
{
	public class ServerConnectionDialogViewModel : Melnotro365ViewModel
	{
		private readonly IUISettingsManager uiSettingsManager;

		/// <summary>
		/// These match the defaults that the setters pass to SetLengthForHeightWidth.
		/// </summary>
		private double dialogWidth = 380F;
		private double dialogHeight = 371F;

		public ServerConnectionDialogViewModel(IActiveConnectionProvider connectionProvider,
			IMainDialogService dialogService, IProjectService projectService, IUISettingsManager uiSettingsManager)
			: base(connectionProvider, dialogService, projectService)
		{
			this.uiSettingsManager = uiSettingsManager;

			// Both events share one handler, so either can close the dialog once the state is
			// Connected.
			ConnectionProvider.OnPortalLoggedIn += ConnectionStateChangedHandler;
			ConnectionProvider.OnDxpServerConnectChanged += ConnectionStateChangedHandler;
		}

		/// <summary>
		/// Read each time the connection list is built, so it must be set before that call to take
		/// effect.
		/// </summary>
		public bool HideCustom { get; set; }

		public double DialogWidth
		{
			get => dialogWidth;
			set => SetLengthForHeightWidth(ref dialogWidth, value, 380F, nameof(DialogWidth));
		}

		public double DialogHeight
		{
			get => dialogHeight;
			set => SetLengthForHeightWidth(ref dialogHeight, value, 371F, nameof(DialogHeight));
		}

		protected override WorkspaceConnectionViewModel[] GetWorkspaceConnectionViewModels()
		{
			// The base list is filtered to Design connections, and the Custom entry, if any, goes
			// last.
			var viewModels = new List<WorkspaceConnectionViewModel>(
				base.GetWorkspaceConnectionViewModels().Where(ws => ws.Model.Type == WorkspaceConnectionType.Design));

			if (!HideCustom)
			{
				var custom = new WorkspaceConnectionInfo("Custom...", null, WorkspaceConnectionType.Custom);
				viewModels.Add(new WorkspaceConnectionViewModel(custom, ConnectionProvider));
			}

			return viewModels.ToArray();
		}

		private void ConnectionStateChangedHandler(object sender, EventArgs e)
		{
			if (State == Melnotro365State.Connected)
			{
				DialogService.Result = true;
				DialogService.Close();
			}
		}

		internal void SaveUISettings()
		{
			// Save and load use the same key and property names, so loaded values restore the
			// saved ones.
			uiSettingsManager.SaveDialogProperties(this, "ServerConnectionDialog", nameof(DialogWidth), nameof(DialogHeight));
		}

		internal void LoadUISettings()
		{
			uiSettingsManager.LoadDialogProperties(this, "ServerConnectionDialog", nameof(DialogWidth), nameof(DialogHeight));
		}
	}
}
