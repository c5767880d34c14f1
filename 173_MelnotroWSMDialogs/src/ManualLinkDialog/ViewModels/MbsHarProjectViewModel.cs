/*
 * Holds the editable state of one harness project's list pair: unmatched source objects, unmatched
 * target objects and grouped matches. The constructor reads the IListPair once into three
 * observable collections. The dialog then moves items between these collections with the Add and
 * Remove methods. Update writes the result back into the IListPair and sets each object's used
 * state in the state manager.
 */
namespace Melnotro.WSM.Dialogs.ManualLinkDialog.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using Edp.Interfaces.Extenstions;
    using Controls.Wpf;
    using RT_Workspace;

    public class MbsHarProjectViewModel : NotifyPropertyChangedBase
    {
        private ObservableCollectionEx<MbsHarLinkObjectViewModel> sourceObjectsList = new ObservableCollectionEx<MbsHarLinkObjectViewModel>();

        private ObservableCollectionEx<MbsHarLinkObjectViewModel> targetObjectsList = new ObservableCollectionEx<MbsHarLinkObjectViewModel>();

        private ObservableCollectionEx<MbsHarMatchObjectViewModel> matchPairsList = new ObservableCollectionEx<MbsHarMatchObjectViewModel>();

        public MbsHarProjectViewModel(string harnessProjectName, IListPair listPair, string harnessDesignators)
        {
            this.HarnessProjectName = harnessProjectName;
            this.ListPair = listPair;
            this.HarnessDesignators = harnessDesignators;
            this.FillCollections();
        }

        public ObservableCollectionEx<MbsHarLinkObjectViewModel> SourceObjectsList => this.sourceObjectsList;

        public ObservableCollectionEx<MbsHarLinkObjectViewModel> TargetObjectList => this.targetObjectsList;

        public ObservableCollectionEx<MbsHarMatchObjectViewModel> MatchPairsList => this.matchPairsList;

        /// <summary>
        /// True once no unmatched source objects remain, as reported by IsEmpty on the source
        /// collection.
        /// </summary>
        public bool IsProcessed => this.sourceObjectsList.IsEmpty();

        public string HarnessProjectName { get; }

        public string HarnessDesignators { get; }

        public IListPair ListPair { get; }

        /// <summary>
        /// Every mutation, here and in the other Add and Remove methods, runs inside the
        /// collection's DeclareSuppressChangeEventsBlock scope.
        /// </summary>
        public void AddMatchedPair(MbsHarMatchObjectViewModel matchedViewModel)
        {
            using (this.matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                this.matchPairsList.Add(matchedViewModel);
            }
        }

        public void RemoveMatchedPair(MbsHarMatchObjectViewModel matchedViewModel)
        {
            using (this.matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                this.matchPairsList.Remove(matchedViewModel);
            }
        }

        public void RemoveTarget(MbsHarLinkObjectViewModel linkObject)
        {
            using (this.targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                this.targetObjectsList.Remove(linkObject);
            }
        }

        public void RemoveSource(MbsHarLinkObjectViewModel linkObject)
        {
            using (this.sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                this.sourceObjectsList.Remove(linkObject);
            }
        }

        public void AddSource(MbsHarLinkObjectViewModel linkObject)
        {
            using (this.sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                this.sourceObjectsList.Add(linkObject);
            }
        }

        public void AddTarget(MbsHarLinkObjectViewModel linkObject)
        {
            using (this.targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                this.targetObjectsList.Add(linkObject);
            }
        }

        /// <summary>
        /// Rebuilds the IListPair from scratch. All three lists are cleared first, so whatever the
        /// dialog moved is reflected exactly and nothing is added twice.
        /// </summary>
        public void Update(IECOObjectStateManager stateManager)
        {
            this.ListPair.ClearMatchedPairs();
            this.ListPair.ClearUnMatchedReferenceObjects();
            this.ListPair.ClearUnMatchedTargetObjects();

            // Unmatched objects on both sides are marked unused.
            foreach (var item in this.sourceObjectsList)
            {
                this.ListPair.AddUnMatchedReferenceObject(item.DmObject);
                stateManager.SetUsed(item.DmObject, false);
            }

            foreach (var item in this.targetObjectsList)
            {
                this.ListPair.AddUnMatchedTargetObject(item.DmObject);
                stateManager.SetUsed(item.DmObject, false);
            }

            // Each underlying pair of every grouped match is added back on its own, and both of
            // its objects are marked used. An object that also appears in an unmatched list is
            // first set unused above and then set used here, because matches are processed last.
            foreach (var item in this.matchPairsList)
            {
                foreach (var pair in item.MatchedPairs)
                {
                    this.ListPair.AddMatchedPair(pair);
                    stateManager.SetUsed(pair.GetReferenceObject(), true);
                    stateManager.SetUsed(pair.GetTargetObject(), true);
                }
            }
        }

        private void FillCollections()
        {
            // The sequence is lazy. GroupBy below enumerates it once, so each matched pair is read
            // from the IListPair a single time.
            var matchedPairs = this.GetMatchedPairs();

            using (this.matchPairsList.DeclareSuppressChangeEventsBlock())
            {
                this.matchPairsList.Clear();

                // Pairs are grouped by their target object. For example, three pairs pointing at
                // the same target become one row whose source text is a designator range.
                foreach (var itemGroup in matchedPairs.GroupBy(item => item.GetTargetObject()))
                {
                    this.matchPairsList.Add(new MbsHarMatchObjectViewModel(itemGroup));
                }
            }

            using (this.sourceObjectsList.DeclareSuppressChangeEventsBlock())
            {
                this.sourceObjectsList.Clear();

                // Indices run from 0 to count minus 1, using the count read from the IListPair at
                // this point; each object is wrapped in a new MbsHarLinkObjectViewModel.
                var sourceCount = this.ListPair.GetUnMatchedReferenceObjectCount();

                for (int i = 0; i < sourceCount; i++)
                {
                    this.sourceObjectsList.Add(new MbsHarLinkObjectViewModel(this.ListPair.GetUnMatchedReferenceObject(i)));
                }
            }

            using (this.targetObjectsList.DeclareSuppressChangeEventsBlock())
            {
                this.targetObjectsList.Clear();

                var targetCount = this.ListPair.GetUnMatchedTargetObjectCount();

                for (int i = 0; i < targetCount; i++)
                {
                    this.targetObjectsList.Add(new MbsHarLinkObjectViewModel(this.ListPair.GetUnMatchedTargetObject(i)));
                }
            }
        }

        /// <summary>
        /// Yields one wrapper per matched pair, by index, and captures the designators, comments
        /// and score as each wrapper is created.
        /// </summary>
        private IEnumerable<MsbHarMatchObjectItemViewModel> GetMatchedPairs()
        {
            var maxPairs = this.ListPair.GetMatchedPairCount();

            for (int i = 0; i < maxPairs; i++)
            {
                yield return new MsbHarMatchObjectItemViewModel(this.ListPair.GetMatchedPair(i));
            }
        }
    }
}
