/*
 * Binds the visibility, transparency and draft mode of a VisibilityModelBase to the UI. Each model
 * write is wrapped in IgnoreUpdateLayersNotificationMessage(true) and (false) and followed by an
 * ObjectPropertyChangedMessage naming the property. Transparency is shown as 1 minus the model's
 * opacity and can be edited as a number, as percent text or by spinning.
 */
using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.Messages;
using Melnotro.Pcb.Common.Helpers;
using DevExpress.Mvvm;
using DevExpress.Xpf.Editors;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class ObjectVisibilityViewModel : NotifyPropertyBase, ITransparentViewModel
    {
        #region Fields

        public const float TransparencyEpsilon = 0.01f;

        private readonly VisibilityModelBase model;
        private ICommand spinTransparency;

        protected readonly IMessenger Messenger;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves model null for subclasses. The base getters then read IsVisible and IsDraft as
        /// false, Name as null, IsMixed as true and Transparency as 0, while the base setters and
        /// ResetState need a model.
        /// </summary>
        protected ObjectVisibilityViewModel(IMessenger messenger)
        {
            Messenger = messenger;
        }


        public ObjectVisibilityViewModel(VisibilityModelBase model, IMessenger messenger) : this(messenger)
        {
            this.model = model;
        }

        #endregion

        public virtual bool IsVisible
        {
            get { return model?.IsVisible ?? false; }
            set
            {
                Messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                model.IsVisible = value;
                Messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("IsVisible");
                Messenger.Send(new ObjectPropertyChangedMessage("IsVisible"));
            }
        }

        public virtual string Name
        {
            get { return model?.Name; }
        }


        #region Transparency

        public virtual float Transparency
        {
            get
            {
                if (model == null || IsMixed)
                    return 0;

                // Example: opacity 0.8 reads as transparency 0.2; the result is rounded to three
                // decimals.
                return (float)Math.Round(1 - model.Opacity, 3);
            }
            set
            {
                // Changes smaller than 0.01 are ignored, so from 0.2 setting 0.205 does nothing.
                // On a mixed model the getter reads 0, so a request near 0 is dropped too.
                if (Math.Abs(Transparency - value) < TransparencyEpsilon)
                    return;

                Messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                model.Opacity = 1 - value;
                Messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("Transparency");
                RaisePropertyChanged("TransparencyText");
                Messenger.Send(new ObjectPropertyChangedMessage("Transparency"));
            }
        }

        public virtual bool IsMixed
        {
            get { return model?.IsMixed ?? true; }
        }

        public string TransparencyText
        {
            get { return ViewModelHelper.ConvertToPercentString(Transparency * 100f); }
            set
            {
                if (ViewModelHelper.TryConvertBackFromPercentString(value, out float valueFloat))
                {
                    // Percent values outside 0 to 100 are ignored; a parsed 37.6 becomes 0.376 and
                    // is rounded to 0.38.
                    if (valueFloat >= 0 && valueFloat <= 100)
                        Transparency = (float) Math.Round(valueFloat / 100, 2);
                }
            }
        }

        #endregion


        #region Draft state

        public virtual bool IsDraft
        {
            get { return model?.DraftMode ?? false; }
            set
            {
                Messenger.Send(new IgnoreUpdateLayersNotificationMessage(true));
                model.DraftMode = value;
                Messenger.Send(new IgnoreUpdateLayersNotificationMessage(false));
                RaisePropertyChanged("IsDraft");
                Messenger.Send(new ObjectPropertyChangedMessage("IsDraft"));
            }
        }

        public void ResetState()
        {
            model.ResetDraftState();
        }

        #endregion

        public ICommand SpinTransparency => spinTransparency ?? (spinTransparency = new RelayCommand<SpinEventArgs>(args =>
        {
            // Spin up adds 0.05 and spin down subtracts it, clamped to 0..1. At a bound the
            // clamped value equals the current one and the setter ignores it. A mixed model starts
            // from 0.
            var rowValue = Transparency - (args.IsSpinUp ? -0.05f : 0.05f);
            Transparency = ViewModelHelper.Clamp(rowValue, 0f, 1f);
        }));

        public override string ToString()
        {
            return Name;
        }

        internal void Update()
        {
            // Lets the owner refresh every binding after the model changes outside these setters.
            RaiseAllPropertiesChanged(); 
        }

        public virtual bool IsAllObjectsVisibility => false;
    }
}
