/*
 * Keeps a list of view models for the document's unmanaged layer stacks, and keeps its selection
 * in step with the selected stack id on the document view model. Setting SelectedStack sets
 * SelectedStackId, which writes the id back to the document view model and finds the matching
 * stack. Messenger messages for this document refresh the list or change the selection. The add
 * and delete commands both use GetInsertSettings, which finds the section holding the selected
 * stack and the details for inserting next to it.
 */
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Commands;
using Melnotro.Infrastructure.Wpf.Extensions;
using Melnotro.LayerStackManager;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.Messages;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.Messages;
using System;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.LayerStackManager.UI.ViewModels;

public class LayerStacksViewModel : DocumentViewChildViewModelBase
{
	#region Constructor

	public const string CViewId = "LayerStacks";

	public LayerStacksViewModel(DocumentViewModelBase documentViewModel)
		: base(documentViewModel)
	{
		// This starts with the document's stored selection. The setter's callback resolves it
		// against Stacks, which is still empty here, so the list is filled from the document
		// first.
		SelectedStackId = DocumentViewModel.SelectedStackId;
		InitializeCommands();
	}

	#endregion

	#region ViewModel override

	public override string ViewId => CViewId;

	#endregion

	#region Properties
	public ObservableList<LayerStackViewModel> Stacks { get; } = new ObservableList<LayerStackViewModel>();

	private LayerStackViewModel selectedStack;
	public LayerStackViewModel SelectedStack
	{
		get => selectedStack;
		set => this.SetAndNotify(ref selectedStack, value, nameof(SelectedStack), OnSelectedStackChanged);
	}

	private Guid? selectedStackId;
	public Guid? SelectedStackId
	{
		get => selectedStackId;
		set => this.SetAndNotify(ref selectedStackId, value, nameof(SelectedStackId), OnSelectedStackIdChanged);
	}

	private void OnSelectedStackChanged()
	{
		// If SelectedStack is set to null, the selected id is cleared as well.
		SelectedStackId = SelectedStack?.Id;
	}

	protected void OnSelectedStackIdChanged()
	{
		DocumentViewModel.SelectedStackId = SelectedStackId;
		// A null id also meets this condition, so clearing the selection also rebuilds the list.
		// An id that is still missing after the rebuild leaves SelectedStack null.
		if ((SelectedStackId.HasValue ? Stacks.FirstOrDefault(s => s.Id == SelectedStackId.Value) : null) == null)
		{
			Stacks.SynchronizeVMWith(Document.Stackup.Stacks.Where(x => !x.IsManaged),
				(src, dst) => src.Id == dst.Id,
				src => new LayerStackViewModel(this, src, false));
		}
		SelectedStack = SelectedStackId.HasValue ? Stacks.FirstOrDefault(s => s.Id == SelectedStackId.Value) : null;
	}

	#endregion

	#region Operations
	protected override void SubscribeMessenger()
	{
		base.SubscribeMessenger();
		// These registrations must match the Unregister calls in UnsubscribeMessenger.
		Messenger.Register<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
		Messenger.Register<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
	}

	protected override void UnsubscribeMessenger()
	{
		base.UnsubscribeMessenger();
		Messenger.Unregister<StackupDocumentAggregatedMessage>(this, OnStackupDocumentAggregatedMessage);
		Messenger.Unregister<SelectedStackChangedMessage>(this, OnSelectedStackChangedMessage);
	}

	private void OnStackupDocumentAggregatedMessage(StackupDocumentAggregatedMessage message)
	{
		// The messenger is shared, so messages about other documents are ignored.
		if (message.DocumentId != Document.DocumentId)
		{
			return;
		}

		// An aggregated batch rebuilds the list only if it contains at least one
		// collection-changed message.
		if (message.GetMessages<LayerStackCollectionChangedMessage>().Any())
		{
			UpdateStacksFromSource();
		}
	}

	private void OnSelectedStackChangedMessage(SelectedStackChangedMessage message)
	{
		if (message.DocumentId != Document.DocumentId)
		{
			return;
		}

		SelectedStackId = message.SelectedStackId;
	}

	protected override void UpdateFromSourceCore(bool initializing)
	{
		base.UpdateFromSourceCore(initializing);
		UpdateStacksFromSource();
	}

	private void UpdateStacksFromSource()
	{
		using (NewUpdateFromSourceScope())
		{
			// This is decided before the rebuild. When nothing was selected and single-layer mode
			// is active, the last stack is selected afterwards. For example, with stacks A, B and
			// C and no selection, C becomes selected.
			var selectLastStackForSingleLayerMode = SelectedStack == null && Document.FeatureSetManager.ActiveFeatureSet.ContainsKey(LayerStackManager.Component.Configuration.FeatureDescriptors.SingleLayerModeFeature.Id);

			// Update stacks, restore VM selection
			SelectedStack = Stacks.UpdateListAndRestoreSelection(SelectedStack, () =>
			{
				// Managed stacks are left out, and list items are matched to source stacks by Id.
				Stacks.SynchronizeVMWith(Document.Stackup.Stacks.Where(x => !x.IsManaged),
					(src, dst) => src.Id == dst.Id,
					src => new LayerStackViewModel(this, src, false));
			});

			if (selectLastStackForSingleLayerMode)
			{
				SelectedStack = Stacks.LastOrDefault();
			}
		}
	}

	private void InitializeCommands()
	{
		AddStackCommand = new SimpleCommand(AddStackExecuted, AddStackCanExecute);
		DeleteStackCommand = new SimpleCommand(DeleteStackExecuted, DeleteStackCanExecute);
	}

	public ICommand AddStackCommand { get; private set; }

	private void AddStackExecuted()
	{
		// The variable is declared outside the lambda so the section returned by the insert can be
		// read after UpdateSource.
		IBranchSection branchSection = null;

		var settings = GetInsertSettings();
		if (settings == null)
		{
			return;
		}

		UpdateSource("Add stack", () =>
		{
			// If the document editor or board editor is null, branchSection stays null.
			branchSection = Document.DocumentEditor?.BoardEditor?.InsertLayerStack(
				settings.BranchId,
				settings.SectionId,
				settings.LayerId,
				settings.LayerCount,
				LayerStackInsertDirection.Before);
		});

		// The first stack of the new section becomes selected. If no section was created, the
		// selection is cleared.
		SelectedStackId = branchSection?.Stacks.FirstOrDefault()?.LayerStackId;
	}

	/// <summary>
	/// Only the first branch is searched. Returns null when there is no branch, no selected id, or
	/// no section holding the selected stack.
	/// </summary>
	private InsertNewStackSettings GetInsertSettings()
	{
		var branch = Document.Stackup.Branches.FirstOrDefault();
		if (branch == null || !SelectedStackId.HasValue)
		{
			return null;
		}

		IBranchSection section = null;
		ILayerStack selectedStack = null;
		foreach (var s in branch.BranchSections)
		{
			if (s.Stacks.Any(x => x.LayerStackId == SelectedStackId))
			{
				section = s;
				// This is null if the stackup has no stack with this id, and the method then
				// returns null.
				selectedStack = Document.Stackup.Stacks.GetByKey(SelectedStackId.Value);
				break;
			}
		}

		if (section == null || selectedStack == null)
		{
			return null;
		}

		return new InsertNewStackSettings
		{
			BranchId = branch.Id,
			SectionId = section.Id,
			LayerId = selectedStack.Layers.FirstOrDefault()?.LayerId,
			LayerCount = selectedStack.Layers.Count
		};
	}

	private class InsertNewStackSettings
	{
		public Guid BranchId { get; set; }
		public Guid SectionId { get; set; }
		public LayerId? LayerId { get; set; }
		public int LayerCount { get; set; }
	}

	private bool AddStackCanExecute()
	{
		var settings = GetInsertSettings();
		if (settings == null)
		{
			return false;
		}

		// The command is enabled only if the board editor exists and accepts the same arguments
		// that AddStackExecuted would pass.
		return Document.DocumentEditor?.BoardEditor?.CanInsertLayerStack(
			settings.BranchId,
			settings.SectionId,
			settings.LayerId,
			settings.LayerCount,
			LayerStackInsertDirection.Before) == true;
	}

	public ICommand DeleteStackCommand { get; private set; }

	private void DeleteStackExecuted()
	{
		var settings = GetInsertSettings();
		if (settings == null)
		{
			return;
		}

		// This deletes the whole branch section that holds the selected stack.
		Document.DocumentEditor?.BoardEditor?.DeleteBranchSection(
			new BranchSectionId(settings.SectionId, settings.BranchId));

		// Selection moves to the last item in Stacks as the list stands at this point.
		SelectedStackId = Stacks.LastOrDefault()?.Id;
	}

	private bool DeleteStackCanExecute()
	{
		var settings = GetInsertSettings();
		if (settings == null)
		{
			return false;
		}

		if (Document.DocumentEditor?.BoardEditor == null)
		{
			return false;
		}

		var sectionId = new BranchSectionId(settings.SectionId, settings.BranchId);
		// A section can also be deleted only if none of its stacks is assigned.
		return Document.DocumentEditor.BoardEditor.CanDeleteBranchSection(sectionId) && !Document.DocumentEditor.BoardEditor.IsAnyStacksInSectionAssigned(sectionId);
	}
	#endregion
}
