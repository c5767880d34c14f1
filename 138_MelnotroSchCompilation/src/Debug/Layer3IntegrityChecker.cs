/*
 * Validates compiled data by walking every pin of every part. Each pin that is not hidden must
 * have both a global and a local signal. The walk stops at the first pin that breaks this rule.
 * Check then throws in test mode, or otherwise logs an error. When it does not throw, it returns
 * the result whether the check passed or failed.
 */
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.SignalCreator.Model;
using NLog;
using System;

namespace Melnotro.Sch.Compilation.Debug
{
	public class Layer3IntegrityChecker
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		private readonly string projectFilePath;
		private readonly CompiledData compiledData;

		public Layer3IntegrityChecker(string projectFilePath, CompiledData compiledData)
		{
			this.projectFilePath = projectFilePath;
			this.compiledData = compiledData;
		}
		/// <summary>
		/// Checks the integrity of the Layer 3 data and reports its result.<br></br>
		/// Throws an IntegrityCheckerException if the data is inconsistent and is in test mode.<br></br>
		/// If not in test mode, logs an error message.
		/// </summary>
		public IntegrityCheckerResult Check()
		{
			var validateProjectLayerResult = CheckPinsSignals();
			if (!validateProjectLayerResult.Result)
			{
				// For a project path such as C:\p\Board.prj, the message starts with "Validation
				// of Board's CompiledData: " followed by the text describing the failing pin.
				var errorMessage = "Validation of " + PathHelper.GetFileNameWithoutExtension(this.projectFilePath) + "'s CompiledData: " + validateProjectLayerResult.Message;
				if (DebugAdapter.Instance.TestMode)
				{
					throw new IntegrityCheckerException(errorMessage);
				}
				else
				{
					Logger.Error(errorMessage);
				}
			}
			return validateProjectLayerResult;
		}

		private IntegrityCheckerResult CheckPinsSignals()
		{
			// Only the dictionary values are walked and the keys are ignored. Each value is itself
			// a sequence of part infos, which is why there is a nested loop.
			foreach (var part in this.compiledData.GetParts().Values)
			{
				foreach (var partInfo in part)//Here only the Signal associated to the pins will be checked
				{
					foreach (var pinInfo in partInfo.GetPins())
					{
						var isValid = this.IsPinHiddenOrAssociatedWithSignals(pinInfo, out var result);
						if (!isValid)
						{
							// Returns on the first failing pin, so any later failing pins are not
							// reported in the same run.
							return result;
						}
					}
				}
			}
			
			// Reached only when every pin of every part has passed, including when there are no
			// parts or pins at all.
			return new IntegrityCheckerResult(true);
		}

		private bool IsPinHiddenOrAssociatedWithSignals(PinInfo pinInfo, out IntegrityCheckerResult result)
		{
			if (!pinInfo.Value.IsHidden())
			{
				string errorMessage = string.Empty;
				// A missing global signal is reported before a missing local one, so each pin
				// yields at most one message.
				if (pinInfo.GlobalSignal == null)
				{
					errorMessage =
						$"PinInfo {pinInfo.GetDesignator(".")} from {pinInfo.Value.GetSchematicName()} isn't associated with any GlobalSignalInfo.";
				}
				else if (pinInfo.LocalSignal == null)
				{
					errorMessage =
						$"PinInfo {pinInfo.GetDesignator(".")} from {pinInfo.Value.GetSchematicName()} isn't associated with any LocalSignalInfo.";
				}

				if (!errorMessage.Equals(string.Empty))
				{
					result = new IntegrityCheckerResult(false, errorMessage);
					return false;
				}


			}

			// Hidden pins pass without any signal check, and result is always null whenever true
			// is returned.
			result = null;
			return true;
		}
	}
}
