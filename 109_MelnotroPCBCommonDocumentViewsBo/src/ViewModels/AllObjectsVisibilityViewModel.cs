/*
 * Combines a list of object-visibility rows into one "All Objects" row. Its getters compute a
 * combined value from every row except itself, and its setters write the value to each of those
 * rows. Each bulk write is wrapped in PostponeBoardRefreshAndModifyMessage(true) and (false) plus
 * a flag that drops ObjectPropertyChangedMessage echoes in between; the row then raises one change
 * of its own. BeginBatchUpdate and EndBatchUpdate must be called as a pair; between them the
 * IsVisible setter skips its own postpone/ignore bracket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class AllObjectsVisibilityViewModel : ObjectVisibilityViewModel
    {
        protected const string AllObjectsVisibilityName = "All Objects";

        /// <summary>
        /// May contain this instance; every use goes through ViewModelsExceptThis.
        /// </summary>
        private readonly IList<ObjectVisibilityViewModel> viewModels;
        
        /// <summary>
        /// True while a bulk write runs, so the per-row ObjectPropertyChangedMessage echoes do not
        /// each re-raise a property here.
        /// </summary>
        private bool ignoreObjectPropertyChangedMessage;
        /// <summary>
        /// Set only between BeginBatchUpdate and EndBatchUpdate; tells the IsVisible setter that
        /// the caller has already sent the postpone message.
        /// </summary>
        private bool isBatchUpdate;

        public AllObjectsVisibilityViewModel(IList<ObjectVisibilityViewModel> viewModels, IMessenger messenger)
            : base(messenger)
        {
            this.viewModels = viewModels;
            
            // Each message from a single row re-raises the same property name here, so the
            // combined getters are read again.
            messenger.Register<ObjectPropertyChangedMessage>(this, OnObjectPropertyChanged);
        }

        /// <summary>
        /// Without this filter the combined getters would call themselves when the list holds this
        /// row.
        /// </summary>
        private IEnumerable<ObjectVisibilityViewModel> ViewModelsExceptThis => viewModels.Where(viewModel => viewModel != this);

        public override string Name => AllObjectsVisibilityName;
        
        public void BeginBatchUpdate()
        {
            isBatchUpdate = true;

            Messenger.Send(new PostponeBoardRefreshAndModifyMessage(true));
            ignoreObjectPropertyChangedMessage = true;
        }

        public void EndBatchUpdate()
        {
            // Undoes BeginBatchUpdate in reverse order: echoes are accepted again before the
            // postponement is released.
            ignoreObjectPropertyChangedMessage = false;

            Messenger.Send(new PostponeBoardRefreshAndModifyMessage(false));

            isBatchUpdate = false;
        }

        public override bool IsVisible
        {
            // True if at least one other row is visible; an empty list gives false.
            get => ViewModelsExceptThis.Any(x => x.IsVisible);
            set
            {
                // Outside a batch this setter opens its own postpone/ignore bracket; inside a
                // batch BeginBatchUpdate has already opened it.
                if (!isBatchUpdate)
                {
                    Messenger.Send(new PostponeBoardRefreshAndModifyMessage(true));
                    ignoreObjectPropertyChangedMessage = true;
                }

                try
                {
                    foreach (var viewModel in ViewModelsExceptThis)
                    {
                        viewModel.IsVisible = value;
                    }
                }
                finally
                {
                    // Runs even if a row's setter throws, so the postponement and the ignore flag
                    // are always reset.
                    if (!isBatchUpdate)
                    {
                        ignoreObjectPropertyChangedMessage = false;
                        Messenger.Send(new PostponeBoardRefreshAndModifyMessage(false));
                    }
                }

                // One notification replaces the suppressed per-row echoes.
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public override float Transparency
        {
            // Needs at least one other row, because Min on an empty float sequence throws.
            get => ViewModelsExceptThis.Min(viewModel => viewModel.Transparency);
            set
            {
                // Compares against the minimum only. For example, with rows at 0.2 and 0.5,
                // setting 0.2 returns here and the 0.5 row is left unchanged.
                if (Math.Abs(Transparency - value) < TransparencyEpsilon)
                {
                    return;
                }
                
                Messenger.Send(new PostponeBoardRefreshAndModifyMessage(true));
                ignoreObjectPropertyChangedMessage = true;

                try
                {
                    foreach (var viewModel in ViewModelsExceptThis)
                    {
                        viewModel.Transparency = value;
                    }
                }
                finally
                {
                    ignoreObjectPropertyChangedMessage = false;
                    Messenger.Send(new PostponeBoardRefreshAndModifyMessage(false));
                }

                RaisePropertyChanged(nameof(Transparency));
                // TransparencyText depends on Transparency, so both are raised.
                RaisePropertyChanged(nameof(TransparencyText));
            }
        }

        public override bool IsDraft
        {
            // True only when every other row is draft; an empty list gives true.
            get => ViewModelsExceptThis.All(x => x.IsDraft);
            set
            {
                Messenger.Send(new PostponeBoardRefreshAndModifyMessage(true));
                ignoreObjectPropertyChangedMessage = true;

                try
                {
                    foreach (var viewModel in ViewModelsExceptThis)
                    {
                        viewModel.IsDraft = value;
                    }
                }
                finally
                {
                    ignoreObjectPropertyChangedMessage = false;
                    Messenger.Send(new PostponeBoardRefreshAndModifyMessage(false));
                }
                

                RaisePropertyChanged(nameof(IsDraft));
            }
        }

        public override bool IsMixed
        {
            get
            {
                if (ViewModelsExceptThis.Any(x => x.IsMixed))
                {
                    return true;
                }

                // Rows count as mixed when any transparency differs from the first by more than
                // 0.001; for example, 0.3 and 0.3005 are not mixed, but 0.3 and 0.31 are. With no
                // rows the default is 0 and the loop never runs, so the result is false.
                var firstTransparency = ViewModelsExceptThis.Select(x => x.Transparency).FirstOrDefault();
                foreach (var viewModel in ViewModelsExceptThis)
                {
                    if (Math.Abs(viewModel.Transparency - firstTransparency) > 0.001)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The three presets map to (visible, draft) as follows: full (true, false), draft (true,
        /// true), hidden (false, false).
        /// </summary>
        public void SetToFull()
        {
            SetVisibleAndDraft(true, false);
        }
        
        public void SetToDraft()
        {
            SetVisibleAndDraft(true, true);
        }
        
        public void SetToHidden()
        {
            SetVisibleAndDraft(false, false);
        }

        /// <summary>
        /// Sets both flags on each row inside a single postpone/ignore bracket rather than one
        /// bracket per property.
        /// </summary>
        private void SetVisibleAndDraft(bool isVisible, bool isDraft)
        {
            Messenger.Send(new PostponeBoardRefreshAndModifyMessage(true));
            ignoreObjectPropertyChangedMessage = true;

            try
            {
                foreach (var viewModel in ViewModelsExceptThis)
                {
                    viewModel.IsVisible = isVisible;
                    viewModel.IsDraft = isDraft;
                }
            }
            finally
            {
                ignoreObjectPropertyChangedMessage = false;
                Messenger.Send(new PostponeBoardRefreshAndModifyMessage(false));
            }

            RaisePropertyChanged(nameof(IsVisible), nameof(IsDraft));
        }

        private void OnObjectPropertyChanged(ObjectPropertyChangedMessage message)
        {
            if (ignoreObjectPropertyChangedMessage)
            {
                return;
            }

            RaisePropertyChanged(message.PropertyName);
        }
        
        /// <summary>
        /// Marks this row as the combined row, separate from rows for individual objects.
        /// </summary>
        public override bool IsAllObjectsVisibility => true;
    }
}
