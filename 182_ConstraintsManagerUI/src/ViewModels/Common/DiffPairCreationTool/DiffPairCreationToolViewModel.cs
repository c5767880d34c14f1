/*
 * Collects candidate differential pairs for one chosen class and turns the user's selection into a
 * tool result. The constructor loads the default net patterns from the repository and the
 * non-deleted class scopes from the document, then selects the predefined classes. Changing the
 * net class, either pattern or the prefix routes through SetAndRun with the candidate search that
 * refills Items. GetDiffPairsForCreation takes the items whose Create flag is set and maps each
 * new pair scope to its positive and negative net scopes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataAccess;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.DiffPairCreationTool.Items;

namespace ConstraintsManager.UI.ViewModels.Common.DiffPairCreationTool
{
	public sealed class DiffPairCreationToolViewModel : BaseItemsViewModel<DiffPairObjectViewModel>
	{
		private readonly IConstraintDocument document;
		private readonly IRepository repository;
		public ObservableCollectionEx<DiffPairScopeClassViewModel> AvailableNetClasses { get; } = new ObservableCollectionEx<DiffPairScopeClassViewModel>();
		public ObservableCollectionEx<DiffPairScopeClassViewModel> AvailableDiffPairClasses { get; } = new ObservableCollectionEx<DiffPairScopeClassViewModel>();

		private DiffPairScopeClassViewModel netClass;
		private DiffPairScopeClassViewModel diffPairClass;
		private string positiveNetPattern;
		private string negativeNetPattern;
		private string diffPairPrefix = "D_";

		public DiffPairCreationToolViewModel(
			IConstraintDocument document,
			IRepository repository)
		{
			Items = new ObservableCollectionEx<DiffPairObjectViewModel>();
			this.repository = repository;
			this.document = document;
			Initialize();
		}

		private void Initialize()
		{
			// Item1 becomes the positive pattern and Item2 the negative. Writing the fields
			// directly bypasses the setters, so no search starts before a net class is chosen.
			var defaultPattern = repository.DataProvider.GetDifferentialPairSuffix();
			this.positiveNetPattern = defaultPattern.Item1;
			this.negativeNetPattern = defaultPattern.Item2;
			
			// Deleted scopes are filtered out by their key; each value holds the child scopes
			// later searched for pairs.
			var netClassesScopes = document.Scopes[ScopeType.NetClass].Where(item => !item.Key.IsDeleted);
			var differentialPairClassesScopes = document.Scopes[ScopeType.DifferentialPair].Where(item => !item.Key.IsDeleted);

			foreach (var netClass in netClassesScopes)
			{
				this.AvailableNetClasses.Add(new DiffPairScopeClassViewModel(netClass.Key, netClass.Value));
			}

			foreach (var differentialPair in differentialPairClassesScopes)
			{
				// Differential pair scopes join the same list as net classes, so either kind can
				// be picked as the search source.
				this.AvailableNetClasses.Add(new DiffPairScopeClassViewModel(differentialPair.Key, differentialPair.Value));
			}

			// Assigned through the setter after the patterns are loaded, so the search sees them;
			// stays null when no predefined scope exists.
			NetClass = AvailableNetClasses.FirstOrDefault(scope => scope.IsPredefined);

			var diffPairClassesScopes = document.Scopes[ScopeType.DifferentialPairsClass].Where(item => !item.Key.IsDeleted);

			foreach (var differentialPairsClass in diffPairClassesScopes)
			{
				this.AvailableDiffPairClasses.Add(new DiffPairScopeClassViewModel(differentialPairsClass.Key, differentialPairsClass.Value));
			}

			DiffPairClass = AvailableDiffPairClasses.FirstOrDefault(scope => scope.IsPredefined);
		}

		public DiffPairScopeClassViewModel NetClass
		{
			get => netClass;
			set => SetAndRun(ref netClass, value, UpdateDifferentialPairCandidates);
		}

		public DiffPairScopeClassViewModel DiffPairClass
		{
			get => diffPairClass;
			set => Set(ref diffPairClass, value);
		}

		public string PositiveNetPattern
		{
			get => positiveNetPattern;
			set => SetAndRun(ref positiveNetPattern, value, UpdateDifferentialPairCandidates);
		}

		public string NegativeNetPattern
		{
			get => negativeNetPattern;
			set => SetAndRun(ref negativeNetPattern, value, UpdateDifferentialPairCandidates);
		}

		public string DiffPairPrefix
		{
			get => diffPairPrefix;
			set => SetAndRun(ref diffPairPrefix, value, UpdateDifferentialPairCandidates);
		}

		private void UpdateDifferentialPairCandidates()
		{
			// Clearing first means a null net class leaves the list empty and no candidates from
			// earlier settings remain. If the search throws partway, only the candidates already
			// added stay.
			Items.Clear();

			if (this.NetClass == null)
			{
				return;
			}

			try
			{
				// The search covers only the children of the selected class; note the negative
				// pattern is passed before the positive one.
				var diffPairsCandidates =
					repository.DiffPairs.FindNetPairsForDiffPair(
						document,
						this.NegativeNetPattern,
						this.PositiveNetPattern,
						this.DiffPairPrefix,
						this.NetClass.GetChildrenScopes(),
						false);

				foreach (var diffPairsCandidate in diffPairsCandidates)
				{
					var diffPairScope = diffPairsCandidate.Item1;
					var netScopesByType = diffPairsCandidate.Item2;

					// Each candidate's dictionary must hold both net types; a missing key throws
					// KeyNotFoundException, which the catch below absorbs, ending the loop.
					this.Items.Add(new DiffPairObjectViewModel(diffPairScope, netScopesByType[DiffPairNetType.Positive], netScopesByType[DiffPairNetType.Negative]));
				}
			}
			catch (Exception)
			{
			}
		}

		public IDifferentialPairsToolResult GetDiffPairsForCreation()
		{
			var netPairsByNewDiffPair = new Dictionary<IScopeData, IReadOnlyDictionary<DiffPairNetType, IScopeData>>();

			// DiffPairClass must be set here, or GetSourceScope is called on null.
			var differentialPairsToolResult = new DifferentialPairsToolResult(this.DiffPairClass.GetSourceScope(),
				netPairsByNewDiffPair, this.DiffPairPrefix, this.PositiveNetPattern, this.NegativeNetPattern);

			// Create starts true on every item, so all candidates are taken unless the user
			// unchecks them.
			var desiredDiffPairs = Items.Where(item => item.Create);
			foreach (var desiredDiffPair in desiredDiffPairs)
			{
				var netPair = new Dictionary<DiffPairNetType, IScopeData>();

				netPair.Add(DiffPairNetType.Negative, desiredDiffPair.GetNegativeScope());
				netPair.Add(DiffPairNetType.Positive, desiredDiffPair.GetPositiveScope());

				// Keyed by the pair scope: two items with the same scope would make Add throw
				// ArgumentException.
				netPairsByNewDiffPair.Add(desiredDiffPair.GetSourceScope(), netPair);
			}

			return differentialPairsToolResult;
		}
	}
}
