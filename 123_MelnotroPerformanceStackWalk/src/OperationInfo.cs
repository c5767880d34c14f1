/*
 * Holds the running totals for one operation, which DebugHelper fills in. AvgExecTime divides the
 * total ticks by the call count using integer division, and gives zero when there were no calls.
 */
using System;
using Melnotro.Performance;

namespace Melnotro.Performance.StackWalk
{
	public sealed class OperationInfo
	{
		public OperationInfo(string operationName)
		{
			this.OperationName = operationName;
		}

		public string OperationName { get; }
		public int CallCount { get; set; }
		public TimeSpan AllExecTime { get; set; }
		public TimeSpan MinExecTime { get; set; }
		public TimeSpan MaxExecTime { get; set; }

		public TimeSpan AvgExecTime => this.CallCount == 0
			? TimeSpan.Zero
			: new TimeSpan(this.AllExecTime.Ticks / this.CallCount);

		/// <summary>
		/// The name is padded with spaces up to indent, so the tab-separated columns line up. For
		/// example, a name of 5 characters with indent 12 gets 7 spaces, and a name longer than
		/// indent gets none.
		/// </summary>
		public string ToString(int indent = 0)
		{
			return this.OperationName +
			       new string(' ', Math.Max(0, indent - this.OperationName.Length)) +
			       "\t" +
			       $"calls: {this.CallCount}\t" +
			       "time: " + this.AllExecTime.ToStringRounded() +
			       "\tmin: " + this.MinExecTime.ToStringRounded() +
			       "\tavg: " + this.AvgExecTime.ToStringRounded() +
			       "\tmax: " + this.MaxExecTime.ToStringRounded();
		}
	}
}
