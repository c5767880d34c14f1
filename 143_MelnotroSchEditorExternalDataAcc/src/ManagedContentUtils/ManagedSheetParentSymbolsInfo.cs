/*
 * Holds what was gathered about one managed sheet and exposes it through the
 * IManagedSheetParentSymbolsInfo getters: its display name, its revision GUID, the owning project
 * path and the handles of the parent sheet symbols that place it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils
{
	public class ManagedSheetParentSymbolsInfo : Rt_Schematic.IManagedSheetParentSymbolsInfo
	{
		public ManagedSheetParentSymbolsInfo(string name, string revisionGuid, List<string> parentSymbolsHandles, string projectFilePath)
		{
			this.name = name;
			this.revisionGuid = revisionGuid;
			// The caller's list is kept as the same object. Changes made through
			// RemoveParentSymbolHandle and changes the caller makes to that list are both seen
			// here.
			this.parentSymbolsHandles = parentSymbolsHandles;
			this.projectFilePath = projectFilePath;
		}

		public string GetState_Name() { return name; }

		public string GetState_RevisionGUID() { return revisionGuid; }

		public int GetState_ParentSymbolsHandlesCount() { return parentSymbolsHandles.Count; }

		public string GetState_ProjectFilePath() { return projectFilePath; }

		/// <summary>
		/// Valid indices run from 0 to GetState_ParentSymbolsHandlesCount() - 1. Any other index
		/// makes the List indexer throw.
		/// </summary>
		public string GetParentSymbolHandle(int index) { return parentSymbolsHandles[index]; }

		public void RemoveParentSymbolHandle(string parentSymbolHandle) { parentSymbolsHandles.Remove(parentSymbolHandle, StringComparison.OrdinalIgnoreCase); }

		private readonly string name;
		private readonly string revisionGuid;
		private readonly List<string> parentSymbolsHandles;
		private readonly string projectFilePath;
	}
}
