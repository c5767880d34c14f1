/*
 * Times named operations and keeps running totals for each name. StartMeasureTime restarts that
 * name's Stopwatch, and EndMeasureTime stops it and adds the elapsed time to that name's
 * OperationInfo. CancelMeasureTime stops the watch without recording anything. ToString prints
 * every operation, the largest total time first, as aligned lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Melnotro.Performance.StackWalk
{
	public sealed class DebugHelper
	{
		private readonly Dictionary<string, Stopwatch> timers = new Dictionary<string, Stopwatch>();
		private readonly Dictionary<string, OperationInfo> statistics = new Dictionary<string, OperationInfo>();

		public void StartMeasureTime(string operationName)
		{
			// Each name keeps one Stopwatch, and later starts reuse it. Restart resets it, so only
			// the latest start-to-end span is ever counted.
			if (!this.timers.TryGetValue(operationName, out var timer))
			{
				timer = new Stopwatch();
				this.timers[operationName] = timer;
			}

			timer.Restart();
		}

		public void EndMeasureTime(string operationName)
		{
			if (!this.timers.TryGetValue(operationName, out var timer))
			{
				// The check only looks for a stopwatch that already exists for this name. Once a
				// name has been started, a later end is accepted even after a cancel.
				throw new Exception("Call StartMeasureTime first for operation " + operationName);
			}

			timer.Stop();

			if (!this.statistics.TryGetValue(operationName, out var operation))
			{
				operation = new OperationInfo(operationName);
				this.statistics[operationName] = operation;
			}

			operation.CallCount++;
			operation.AllExecTime += timer.Elapsed;
			// Min and max are seeded from the first sample, because a new OperationInfo starts
			// both at zero and a minimum of zero would never be replaced.
			if (operation.CallCount == 1 || timer.Elapsed < operation.MinExecTime)
			{
				operation.MinExecTime = timer.Elapsed;
			}

			if (operation.CallCount == 1 || timer.Elapsed > operation.MaxExecTime)
			{
				operation.MaxExecTime = timer.Elapsed;
			}
		}

		public void CancelMeasureTime(string operationName)
		{
			if (this.timers.TryGetValue(operationName, out var timer))
			{
				timer.Stop();
			}
		}

		public OperationInfo FindOperationByName(string operationName)
		{
			return this.statistics.TryGetValue(operationName, out var operation) ? operation : null;
		}

		public OperationInfo GetOperationByName(string operationName)
		{
			return this.statistics.TryGetValue(operationName, out var operation) ? operation : throw new Exception("Operation " + operationName + " not found");
		}

		public void Clear()
		{
			this.timers.Clear();
			this.statistics.Clear();
		}

		public override string ToString()
		{
			var result = new StringBuilder();

			var all = this.statistics.Values.ToList();
			all.Sort((item1, item2) => item2.AllExecTime.CompareTo(item1.AllExecTime));

			// DefaultIfEmpty makes the width 0 when there are no statistics, so Max does not throw
			// and the output is an empty string.
			var opNameMaxLen = all.Select(opInfo => opInfo.OperationName.Length).DefaultIfEmpty().Max();
			for (var i = 0; i < all.Count; i++)
			{
				// The last line is appended without a line break, so the text has no trailing
				// newline.
				if (i == all.Count - 1)
				{
					result.Append(all[i].ToString(opNameMaxLen));
				}
				else
				{
					result.AppendLine(all[i].ToString(opNameMaxLen));
				}
			}

			return result.ToString();
		}
	}
}
