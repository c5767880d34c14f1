/*
 * Configures NLog once, in the static constructor, for loggers whose names fall under
 * Melnotro.Sch. The enabled flag and level come from the host client's log manager, and without
 * that client logging stays off. Inside the Ark or standalone schematic process, those loggers are
 * routed to the existing fullFile and coloredConsole targets. Anywhere else, a new file target
 * archived daily is added instead. Init is empty; calling it only makes sure the static
 * constructor has run. Finish shuts NLog down and swallows any error.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using System;

namespace Melnotro.Sch.Compilation.Log
{
	public static class LogManager
	{
		static LogManager()
		{
			var enabled = false;
			var logLevel = NLog.LogLevel.Error;
			// If any link in this chain is missing (no registered client, no client API, or no log
			// manager), the defaults stay in place: logging disabled at Error level.
			var loggerAPI = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>()?.GetClientAPI()?.GetLogManager();
			if (loggerAPI != null)
			{
				enabled = loggerAPI.GetLoggingEnabled();
				logLevel = GetLogLevel(loggerAPI.GetLogLevel());
			}

			if (!enabled)
			{
				return;
			}

			if (ModelContext.WorksInArkProcess() || ModelContext.WorksInSchematicStandaloneProcess())
			{
				if (NLog.LogManager.Configuration != null)
				{
					// The counter start keeps the inserted rules in the order the targets are
					// found, ahead of the host rules. For example, when both targets exist, the
					// first one found goes to index 0 and the second to index 1.
					int start = 0;
					foreach (var target in NLog.LogManager.Configuration.AllTargets)
					{
						var targetName = target.Name;
						if (!string.IsNullOrEmpty(targetName))
						{
							if (targetName.Equals("fullFile") || targetName.Equals("coloredConsole"))
							{
								// Inserting at the front with Final set means these rules match
								// "Melnotro.Sch.*" before any host rule and stop further rules
								// from also writing those events.
								NLog.LogManager.Configuration.LoggingRules.Insert(start, new NLog.Config.LoggingRule("Melnotro.Sch.*", logLevel, target) { Final = true });
								start++;
							}
						}
					}
				}
			}
			else
			{
				if (NLog.LogManager.Configuration == null)
				{
					// A new configuration is created when none is loaded, so the target and rule
					// added below have somewhere to live.
					NLog.LogManager.Configuration = new NLog.Config.LoggingConfiguration();
				}

				var target = new NLog.Targets.FileTarget()
				{
					Name = "schematicLogFile",
					FileName = GetLogPath(),
					ArchiveEvery = NLog.Targets.FileArchivePeriod.Day,
					KeepFileOpen = true,
					MaxArchiveFiles = 3,
					Layout = new NLog.Layouts.SimpleLayout("${date:format=HH\\:mm\\:ss\\.fff} [${level}] ${logger}: ${message} ${exception:format=ToString}")
				};

				NLog.LogManager.Configuration.AddTarget("schematicLogFile", target);
				NLog.LogManager.Configuration.LoggingRules.Add(new NLog.Config.LoggingRule("Melnotro.Sch.*", logLevel, target));

				// Loggers that were created before this point only pick up the new rule after this
				// reconfiguration.
				NLog.LogManager.ReconfigExistingLoggers();
			}
		}

		private static NLog.LogLevel GetLogLevel(RT_LoggerInterfaces.TLogLevel tLogLevel)
		{
			switch (tLogLevel)
			{
				case RT_LoggerInterfaces.TLogLevel.TLOG_FATAL:
					return NLog.LogLevel.Fatal;
				case RT_LoggerInterfaces.TLogLevel.TLOG_ERROR:
					return NLog.LogLevel.Error;
				case RT_LoggerInterfaces.TLogLevel.TLOG_WARN:
					return NLog.LogLevel.Warn;
				case RT_LoggerInterfaces.TLogLevel.TLOG_INFO:
					return NLog.LogLevel.Info;
				case RT_LoggerInterfaces.TLogLevel.TLOG_DEBUG:
					return NLog.LogLevel.Debug;
				case RT_LoggerInterfaces.TLogLevel.TLOG_TRACE:
					return NLog.LogLevel.Trace;
			}

			// Any level outside the six mapped values throws here. Because this runs inside the
			// static constructor, the error surfaces as a TypeInitializationException on the first
			// use of LogManager.
			throw new ArgumentOutOfRangeException($"Unhandled value for {nameof(RT_LoggerInterfaces.TLogLevel)}: {tLogLevel}");
		}

		private static string GetLogPath()
		{
			// The log file sits in a fixed Melnotro\Logs folder under the shared public documents
			// folder, and the path is built with backslash separators.
			return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Melnotro\\Logs\\Melnotro.Sch.log";
		}

		public static void Init()
		{
		}

		public static void Finish()
		{
			try
			{
				NLog.LogManager.Shutdown();
			}
			catch (Exception)
			{
			}
		}
	}
}
