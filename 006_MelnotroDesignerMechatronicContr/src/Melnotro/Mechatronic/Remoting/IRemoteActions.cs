/*
 * Remoting contracts for driving the application from another process. IRemoteActions lists the
 * commands. IRemoteActionsService exposes the same commands as WCF operations, plus IsActive.
 * RemoteActionsSettings holds the shared pipe address and timeouts. The address uses the net.pipe
 * scheme on localhost, so client and service run on the same machine.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Melnotro.Mechatronic.Remoting
{
	/// <summary>
	/// Defines actions the remoting service is supposed to perform.
	/// </summary>
	public interface IRemoteActions
	{
		//calls concrete commands in CSF 
		bool SignInToCustomServer(string serverName, string userName, string password);
		bool PullBoardFromServer(string serverProjectName, string targetProjectName);
		void PushBoardToServer(string commentText);
		void SaveDataModelToFile(string fileName);
		/// <summary>
		/// Returns a flag and a list of strings. maxIndent defaults to 4, and filter takes a
		/// CompareFilter value that defaults to All.
		/// </summary>
		Tuple<bool, List<string>> DetectDesignChangesFromFile (string file1, string file2, int maxIndent = 4, RemoteActionsSettings.CompareFilter filter = RemoteActionsSettings.CompareFilter.All);

	}

	/// <summary>
	/// Service contract that provides NET.pipe access to the proxy running the service.
	/// </summary>
    [ServiceContract]
    public interface IRemoteActionsService
	{
		/// <summary>
		/// IsActive appears only on the service contract. It gives a client a call with no
		/// arguments to test the pipe before sending commands.
		/// </summary>
		[OperationContract]
		bool IsActive();

		//calls concrete commands in CSF (but handles failures)
		[OperationContract]
		bool SignInToCustomServer(string serverName, string userName, string password);
		[OperationContract]
		bool PullBoardFromServer(string serverProjectName, string targetProjectName);
		[OperationContract]
		void PushBoardToServer(string commentText);
		[OperationContract]
		void SaveDataModelToFile(string fileName);
		[OperationContract]
		Tuple<bool, List<string>> DetectDesignChangesFromFile (string file1, string file2, int maxIndent = 4, RemoteActionsSettings.CompareFilter filter = RemoteActionsSettings.CompareFilter.All);
	}

	/// <summary>
	/// Class that holds common settings for the remoting services.
	/// </summary>
	public static class RemoteActionsSettings
	{
        public enum CompareFilter
        {
            All,
            IgnoreChangedID,
            None,
            Mechatronic,
        }

        /// <summary>
        /// Constant that defines the service address.
        /// </summary>
        public const string ServerAddress = "net.pipe://localhost/MelnotroMechatronicRemoting";
        /// <summary>
        /// The timeouts are plain ints in one shared unit. Send at 1800 is three times receive at
        /// 600, fifteen times open at 120 and thirty times close at 60.
        /// </summary>
        public const int OpenTimeout = 120;
		public const int CloseTimeout = 60;
		public const int SendTimeout = 1800;
		public const int ReceiveTimeout = 600;
	}
}
