/*
 * Single-method contract whose Run call takes the schematic entries to process.
 */
using Melnotro.Sch.Core.Design;
using System.Collections.Generic;

namespace Melnotro.Sch.SignalCreator.ProjectUtils
{
	public interface IChannelsDetailsUpdater
	{
		void Run(IEnumerable<SchematicEntry> schematicEntries);
	}
}
