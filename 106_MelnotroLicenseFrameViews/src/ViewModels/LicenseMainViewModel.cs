/*
 * Chooses which of its content view models to show, the licenses view or the sign-in view, from
 * the repository's state, and keeps that choice current while it is loaded. Initialize must run
 * before LoadData, because it supplies the views keyed by ViewMode. LoadData registers for
 * UpdateStateMessage, then selects and loads the current view, with IsLoaded set false before and
 * true after at application-idle priority. Each later message selects the view again and passes
 * the message code to that view. UnloadData stops listening, and Dispose also unloads and drops
 * every content view.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.Collections.Generic;
using Melnotro.License.FrameViews.Messages;
using Melnotro.License.FrameViews.Models;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.License.FrameViews.Properties;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;

namespace Melnotro.License.FrameViews.ViewModels
{
    public sealed class LicenseMainViewModel : ViewModelBase, IMainViewModel, IDisposable
    {
        #region Fields
        private readonly IRepository repository;

        private string loadingMessage;
        private bool isLoaded;

        private IContentViewModel currentView;
        /// <summary>
        /// Filled only by Initialize. UpdateCurrentView reads the Licenses and SignIn entries
        /// through the indexer, so a missing entry throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<ViewMode, IContentViewModel> contentViews = new Dictionary<ViewMode, IContentViewModel>();
        #endregion

        #region Constructors
        public LicenseMainViewModel(IRepository repository, global::Infrastructure.Messaging.Interfaces.IMessenger messenger) : base(messenger)
        {
            this.repository = repository;
        }
        #endregion

        #region Properties

        public IRepository Repository => repository;
        
        public override void Initialize(object options = null)
        {
            // A null options makes the foreach throw, and a value that is not an IContentViewModel
            // sequence fails the cast. When two views share an Id, the first one is kept.
            foreach (var contentView in (IEnumerable<IContentViewModel>)options)
            {
                if (!contentViews.ContainsKey(contentView.Id))
                {
                    contentViews.Add(contentView.Id, contentView);
                }
            }

            base.Initialize(options);
        }
        
        public bool IsLoaded
        {
            get => isLoaded;
            set => Set(ref isLoaded, value);
        }
        
        public string LoadingMessage
        {
            get => loadingMessage;
            set => Set(ref loadingMessage, value);
        }
        
        public IContentViewModel CurrentView
        {
            get => currentView;

            set
            {
                // Only a different instance unloads the outgoing view, and that includes assigning
                // null. Assigning the same view again leaves it loaded.
                if (currentView != null && value != currentView)
                {
                    currentView.UnloadData();
                }

                Set(ref currentView, value);
            }
        }
        #endregion

        #region Methods
        public async void LoadData()
        {
            // UnloadData is the matching unregister, so a repeated LoadData without UnloadData
            // registers the handler again.
            Messenger.Register<UpdateStateMessage>(this, OnUpdateStateMessage);

            LoadingMessage = Melnotro.License.FrameViews.Properties.Resources.MainView_LoadingDocumentData;

            // invoke the dispatcher so that the code runs after the page has loaded
            await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                IsLoaded = false;
            }));

            // The finally block still sets IsLoaded to true when selecting or loading the view
            // throws.
            try
            {
                UpdateCurrentView();

                if (CurrentView != null)
                {
                    await CurrentView.LoadData();
                }
            }
            finally
            {
                // invoke the dispatcher so that the view gets updated after the page has loaded
                await Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                {
                    IsLoaded = true;
                }));
            }
        }
        
        /// <summary>
        /// Selects the view again before forwarding message.Code, so a state change can switch the
        /// views before the update reaches them.
        /// </summary>
        private async void OnUpdateStateMessage(UpdateStateMessage message)
        {
            UpdateCurrentView();

            if (CurrentView != null)
            {
                await CurrentView.UpdateData(message.Code);
            }
        }

        private void UpdateCurrentView()
        {
            // A null server info counts as not connected.
            var isConnected = (repository.GetPrivateServerInfo()?.IsConnected ?? false);
            
            // Any one condition selects Licenses. For example, with no licenses and no account but
            // a connected private server, the result is still Licenses.
            if (repository.HasLicenses() || 
                repository.GetIsConnectedToMelnotroAccount() || 
                isConnected)
            {
                CurrentView = contentViews[ViewMode.Licenses];
            }
            else
            {
                CurrentView = contentViews[ViewMode.SignIn];
            }
        }

        public void UnloadData()
        {
            Messenger.Unregister<UpdateStateMessage>(this, OnUpdateStateMessage);

            IsLoaded = false;
        }
        
        public void Dispose()
        {
            // Unlike UnloadData, this call passes no message type.
            Messenger.Unregister(this);
            
            foreach (var viewModel in contentViews.Values)
            {
                viewModel.UnloadData();
            }

            contentViews.Clear();
            // This goes through the setter, so bindings are notified. Because the old view is not
            // null, its UnloadData runs again after the loop.
            CurrentView = null;
        }
        #endregion
    }
}
