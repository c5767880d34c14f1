using System;
using System.Collections.Generic;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using JetBrains.Annotations;

namespace Melnotro.BOM
{
	/// <summary>
	/// Result with a way to compile <see cref="Errors" /> from multiple sources.
	/// </summary>
	[PublicAPI]
	public interface IAggregateResult
	{
		/// <summary>
		/// True if the operation succeeded.
		/// </summary>
		bool Success { get; }

		/// <summary>
		/// Errors collected so far.
		/// </summary>
		IEnumerable<Exception> Errors { get; }

		/// <summary>
		/// Adds one error to Errors.
		/// </summary>
		void AddError(Exception error);
		/// <summary>
		/// Adds several errors at once to Errors.
		/// </summary>
		void AddErrors(IEnumerable<Exception> errors);
		/// <summary>
		/// Empties Errors.
		/// </summary>
		void ClearErrors();
		/// <summary>
		/// Removes duplicate entries from Errors.
		/// </summary>
		void ClearDuplicatedErrors();
	}

	/// <summary>
	/// Extends <see cref="IAggregateResult"/> with a way to update items.
	/// </summary>
	[PublicAPI]
	public interface IAggregateUpdateResult : IAggregateResult
	{
		/// <summary>
		/// True if changes were applied to the changes collection as a part of synchronization process.
		/// </summary>
		bool ItemsChanged { get; }
	}

	/// <summary>
	/// Groups the source, target and difference managers that a BOM compare uses, along with the
	/// visible parameters and the differences they produce.
	/// </summary>
	[PublicAPI]
	public interface IBomCompareManagers
	{
		IBomManager SourceBomManager { get; }
		IBomManager TargetBomManager { get; }
		IBomManager DiffManager { get; }

		IEnumerable<string> TargetVisibleParameters { get; }
		IEnumerable<string> SourceVisibleParameters { get; }

		IEnumerable<IBomDifference> Differences { get; }

		IBomManagerOptions Options { get; }
		/// <summary>
		/// The only settable member, so callers can switch between comparing against every variant
		/// and comparing against a single one.
		/// </summary>
		bool CompareSourceWithAllVariants { get; set; }
	}
}
