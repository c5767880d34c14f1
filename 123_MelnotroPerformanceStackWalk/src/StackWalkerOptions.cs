/*
 * Holds the StackWalker's settings. Symbol collection and managed-frame unwinding are on by
 * default, internal timing is off, and DebugSymbolsPath starts null and is passed to the resolver
 * as it stands. ToString prints one "Name: value" line per setting.
 */
using Melnotro.Performance;

namespace Melnotro.Performance.StackWalk
{
	internal sealed class StackWalkerOptions : IStackWalkerOptions
	{
		public bool CollectDebugSymbols { get; set; } = true;
		public string DebugSymbolsPath { get; set; }
		public bool CollectManagedFrames { get; set; } = true;
		public bool CollectInternalDebugInfo { get; set; }

		string IStackWalkerOptions.ToString()
		{
			return $"{nameof(this.CollectDebugSymbols)}: {this.CollectDebugSymbols.ToStringYesNo()}\n" +
			       $"{nameof(this.DebugSymbolsPath)}: {this.DebugSymbolsPath}\n" +
			       $"{nameof(this.CollectManagedFrames)}: {this.CollectManagedFrames.ToStringYesNo()}\n" +
			       $"{nameof(this.CollectInternalDebugInfo)}: {this.CollectInternalDebugInfo.ToStringYesNo()}";
		}
	}
}
