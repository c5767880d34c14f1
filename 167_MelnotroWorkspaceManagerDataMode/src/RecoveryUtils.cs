/*
 * Runs periodic recovery saves of the whole workspace on a dispatcher timer. SetRecoveryParameters
 * stores the enabled flag and interval and always rebuilds the timer, so the new settings take
 * effect at once. Each tick clears the saved-document list, makes sure the recovery folder exists,
 * and asks the workspace to save everything to backup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Threading;
using Melnotro.Dxp.Classes;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal static class RecoveryUtils
{
	private static bool recoveryIsEnabled;

	/// <summary>
	/// Tick interval in milliseconds, as passed to TimeSpan.FromMilliseconds.
	/// </summary>
	private static int recoveryInterval;

	private static DispatcherTimer recoveryTimer;

	private static Dictionary<string, double> recoverySavedDocumentList;

	public static void GetRecoveryParameters(ref bool isEnabled, ref int interval)
	{
		isEnabled = recoveryIsEnabled;
		interval = recoveryInterval;
	}

	public static void SetRecoveryParameters(bool isEnabled, int interval)
	{
		recoveryIsEnabled = isEnabled;
		recoveryInterval = interval;
		UpdateTimer();
	}

	private static void UpdateTimer()
	{
		// The old timer is always stopped first, so disabling recovery leaves no timer running and
		// re-enabling never stacks two timers.
		StopTimer();
		RunTimer();
	}

	private static void RunTimer()
	{
		if (recoveryIsEnabled)
		{
			recoveryTimer = new DispatcherTimer();
			recoveryTimer.Interval = TimeSpan.FromMilliseconds(recoveryInterval);
			recoveryTimer.Tick += TimerProc;
			recoveryTimer.Start();
		}
	}

	private static void StopTimer()
	{
		if (recoveryTimer != null)
		{
			recoveryTimer.Stop();
			recoveryTimer = null;
		}
	}

	private static void TimerProc(object source, EventArgs e)
	{
		// Stopping around the save restarts the interval after the save finishes, so a long save
		// does not queue another tick right behind it.
		recoveryTimer.Stop();
		SaveAllToRecoveryPath();
		recoveryTimer.Start();
	}

	private static void SaveAllToRecoveryPath()
	{
		GetRecoverySavedDocumentList().Clear();
		IWorkspacePreferences instance = IoCProvider.Resolve<IWorkspacePreferences>();
		// The recovery folder is created on demand before each backup, so a deleted folder is
		// recreated on the next tick.
		if (!Directory.Exists(instance.GetDefaultRecoveryPath()))
		{
			Directory.CreateDirectory(instance.GetDefaultRecoveryPath());
		}
		BasicUtils.TheWorkspace.SaveAllToBackup();
	}

	private static Dictionary<string, double> GetRecoverySavedDocumentList()
	{
		// Created lazily on first use and kept for the life of the process.
		if (recoverySavedDocumentList == null)
		{
			recoverySavedDocumentList = new Dictionary<string, double>();
		}
		return recoverySavedDocumentList;
	}
}
