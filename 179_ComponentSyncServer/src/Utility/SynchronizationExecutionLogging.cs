using System;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace ComponentSync.Server.Utility
{
	/// <summary>
	/// Routes every message from one named logger into its own file for the lifetime of this
	/// object; dispose to detach the file and rule again.
	/// </summary>
	public class SynchronizationExecutionLogging : IDisposable
	{
		private readonly FileTarget fileTarget;
		private readonly LoggingRule loggingRule;
		
		public SynchronizationExecutionLogging(string nlogLoggerName, string logFilePath )
		{
			// A missing configuration is replaced by an empty one so the target and rule have
			// somewhere to live.
			var config = LogManager.Configuration;

			if (config == null)
			{
				config = new LoggingConfiguration();
				LogManager.Configuration = config;
			}

			fileTarget = new FileTarget
			{
				Name = "DataSynchronizationExecutorLogFile",
				FileName = logFilePath,
				AutoFlush = true,
				CreateDirs = true
			};
			
			config.AddTarget(fileTarget.Name, fileTarget);

			// Final stops messages matched here from also reaching the other rules.
			loggingRule = new LoggingRule(nlogLoggerName, LogLevel.Trace, fileTarget)
			{
				Final = true
			};

			// Put on top of the rules have to force the rule as logging this one log as this the first rule
			// applicable for messages with log level Trace and Info.
			// https://github.com/NLog/NLog/wiki/Rules-Based-Message-Logging#final-rules
			config.LoggingRules.Insert(0, loggingRule);

			// Apply changes to the configuration as LogManager does not detect these automatically.
			LogManager.ReconfigExistingLoggers();
		}

		public void Dispose()
		{
			// Removal mirrors the constructor: rule first, then target, then the file handle.
			LogManager.Configuration.LoggingRules.Remove(loggingRule);
			LogManager.Configuration?.RemoveTarget(fileTarget.Name);
			fileTarget.Dispose();
		}
	}
}
