/*
 * View model for editing the part choices of the one component selected in a component library
 * document. SetDocumentAsync resolves the document and the selection, compares them with the
 * current state, and only on a change (or when forced) resets the file-based part choice list,
 * rebinds it and reloads supply chain data. The add and remove overrides act on that list. A
 * messenger subscription re-checks whether part choices may change whenever the shown document's
 * modified state changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using Melnotro.Edp.PartSearch.Plugin.EdpInteraction;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.SupplyChain.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using DevExpress.Mvvm;
using Rt_ComponentLibrary;

namespace Melnotro.Edp.PartSearch.Plugin.SupplyChain
{
    public class SupplyChainViewModel_FileBased : SupplyChainViewModelBase, ISupplyChainWpfViewModel_FileBased
    {
        private static readonly IDxpHelper DxpHelper = ServiceFactory.Instance.GetDxpHelper();

        private IComponentLibraryDocument document;
        private IComponentDefinition component;

        /// <summary>
        /// A null result would break the members below; the constructor sets PartChoices to this
        /// type.
        /// </summary>
        private PartChoiceListViewModel_FileBased FileBasedPartChoices => PartChoices as PartChoiceListViewModel_FileBased;
      
        protected override IDictionary<string, string> ComponentParameters
        {
            get
            {
                var dict = new Dictionary<string, string>();
                // component must be non-null here, and Dictionary.Add throws on a repeated
                // parameter name.
                for (var i = 0; i < component.Parameters().Count(); i++)
                {
                    var parameter = component.Parameters().Get(i);
                    dict.Add(parameter.GetName(), parameter.GetValue());
                }
                return dict;
            }
        }

        public SupplyChainViewModel_FileBased(bool isReadOnly) : base(isReadOnly)
        {
            PartChoices = new PartChoiceListViewModel_FileBased { IsSelectable = true, IsEditable = true };
            // Registered for the whole lifetime so that DocumentModifiedChangedHandler can refresh
            // CanChangePartChoices.
            Melnotro.Edp.PartSearch.Views.Common.Messenger.DefaultMessenger.Register(this, (Action<DocumentModifiedChangedMessage>)DocumentModifiedChangedHandler);
        }

        private static void GetSelectedComponent(string documentPath, out IComponentLibraryDocument document, out IComponentDefinition component)
        {
            // The as cast gives a null document for any document that is not a component library,
            // and the null then carries through to component.
            document = DXP.GlobalVars.Client.GetDocumentByPath(documentPath) as IComponentLibraryDocument;
            var componentList = document?.GetSelectedComponents();
            // Only exactly one selected component counts; zero or several give null.
            component = componentList?.Count() == 1 ? componentList.Get(0) : null;
        }

        private static IEnumerable<ManufacturerPartKey> GetPartChoiceKeys(PartChoiceListViewModel_FileBased partChoiceListViewModel)
            => partChoiceListViewModel?.Items?.Select(i => i.GetPartKey()) ?? Enumerable.Empty<ManufacturerPartKey>();

        private static IEnumerable<ManufacturerPartKey> GetPartChoiceKeys(IComponentDefinition component)
        {
            var partChoices = component?.GetPartChoiceDatas();
            // A null component or choice list yields an empty sequence instead of throwing.
            if (partChoices == null) yield break;

            var count = partChoices.Count();
            for (var i = 0; i < count; ++i)
            {
                var item = partChoices.Get(i);
                if (item != null)
                    yield return new ManufacturerPartKey(item.GetManufacturerName() ?? string.Empty, item.GetMPN() ?? string.Empty);
            }
        }

        private static bool IsPartChoicesEqual(IEnumerable<ManufacturerPartKey> sequence1, IEnumerable<ManufacturerPartKey> sequence2)
        {
            // Sorting makes order irrelevant, but counts still matter: [A,B] equals [B,A], while
            // [A,A] does not equal [A].
            var partChoicesSorted1 = sequence1.OrderBy(mpk => mpk.GetCompareKey()).ToList();
            var partChoicesSorted2 = sequence2.OrderBy(mpk => mpk.GetCompareKey()).ToList();
            return partChoicesSorted1.SequenceEqual(partChoicesSorted2);
        }

        private bool NeedToRefresh(IComponentDefinition testComp)
        {
            if (component == null && testComp == null) return false;

            // A reference comparison: a different component, or a switch to or from null, always
            // refreshes.
            if (component != testComp) return true;

            var keys1 = GetPartChoiceKeys(FileBasedPartChoices);
            var keys2 = GetPartChoiceKeys(testComp);

            // For the same component, a refresh happens only when its stored part choices differ
            // from the list shown.
            return !IsPartChoicesEqual(keys1, keys2);
        }

        public async Task SetDocumentAsync(string documentPath, bool forceRefresh)
        {
            GetSelectedComponent(documentPath, out IComponentLibraryDocument newDocument, out IComponentDefinition newComponent);

            // forceRefresh skips the comparison and reloads even when nothing changed.
            if (!forceRefresh && !NeedToRefresh(newComponent)) return;

            document = newDocument;
            component = newComponent;
            // The list is reset before it is rebound, so items of the previous component do not
            // remain.
            FileBasedPartChoices.Reset();
            FileBasedPartChoices.Component = component;
            // The document is passed on only together with a component.
            FileBasedPartChoices.Document = component == null ? null : document;
            RefreshCanChangePartChoices();
            // Because of ConfigureAwait(false), code after this await may continue off the calling
            // context.
            await LoadSupplyChainDataAsync().ConfigureAwait(false);
        }

        protected override Task<bool> HandleLoadSupplyChainDataAsync(CancellationToken cancellationToken)
            => PartChoices.LoadDataAsync(cancellationToken, true);

        protected override void HandleAdd(IEnumerable<KeyValuePair<PartChoice, ManufacturerPart>> items)
        {
            foreach (var item in items)
            {
                FileBasedPartChoices.AddItem(item.Key, item.Value);
            }
        }

        protected override bool CanAdd()
        {
            // Adding also requires the list to allow selection.
            return base.CanAdd() && FileBasedPartChoices.IsSelectable;
        }

        protected override bool CanRemove()
        {
            // Removal needs at least one selected item besides the base conditions.
            return base.CanRemove() && FileBasedPartChoices.IsSelectable && FileBasedPartChoices.SelectedItems != null &&
                   FileBasedPartChoices.SelectedItems.Any();
        }

        protected override void Remove()
        {
            // The selection is copied first so RemoveItems gets a fixed list.
            FileBasedPartChoices.RemoveItems(FileBasedPartChoices.SelectedItems.ToList());
        }

        private void RefreshCanChangePartChoices()
        {
            // With no component there is nothing to block, so changes count as allowed.
            CanChangePartChoices = component == null || component.GetCanChangePartChoices();
        }

        private void DocumentModifiedChangedHandler(DocumentModifiedChangedMessage message)
        {
            // Messages about other documents are ignored by reference comparison.
            if (ReferenceEquals(message.Document, document))
                RefreshCanChangePartChoices();
        }
    }
}
