/*
 * View model for the image-capture manager: it lists, previews, captions, reorders and deletes the
 * stored report images, grouped by the object each image is associated with. Init must run first.
 * It stores the simulator and close callback, then FillNetsList builds one network entry per
 * distinct associated object. Changing SelectedNetwork raises PropertyChanged, which rebuilds
 * ImagesBySelectedNet and selects a tile. The window forwards tile events here. Reordering and
 * deleting also update the report's ImagesHelper, and selectedImageDescriptionItem tracks which
 * tile drives the preview, caption and selection border.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using PDNA.Common;
using System.Collections.ObjectModel;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.Source_Code.Report;
using PDNAnalyzer.Source_Code;
using PDNA.DataModel;
using Melnotro.Controls.Wpf;
using System.Runtime.CompilerServices;
using ImageDescription = PDNAnalyzer.Source_Code.Report.ImagesHelper.ImageDescription;

namespace PDNAnalyzer.WPF
{
    public class ManageImageCapturesWindowViewModel : ViewModelBase
    {
        #region Classes

        /// <summary>
        /// Per-tile view model that wraps one ImageDescription and holds the overlay flags for the
        /// lens, the two arrows and the selection border.
        /// </summary>
        public class ImageDescriptionItem : ViewModelBase
        {
            public ImageDescription ImageDescription { get; set; }

            Visibility showLense = Visibility.Hidden;

            public Visibility ShowLense
            {
                get { return showLense; }
                set { SetProperty(ref showLense, value); }
            }

            Visibility showLeftArrow = Visibility.Hidden;
            public Visibility ShowLeftArrow
            {
                get { return showLeftArrow; }
                set { SetProperty(ref showLeftArrow, value); }
            }

            Visibility showRightArrow = Visibility.Hidden;
            public Visibility ShowRightArrow
            {
                get { return showRightArrow; }
                set { SetProperty(ref showRightArrow, value); }
            }

            Visibility showSelectionBorder = Visibility.Hidden;
            public Visibility ShowSelectionBorder
            {
                get { return showSelectionBorder; }
                set { SetProperty(ref showSelectionBorder, value); }
            }

            public string Caption
            {
                get { return ImageDescription.Caption; }
                set
                {
                    // The caption is written straight into the wrapped ImageDescription, so the
                    // edit reaches the report object itself.
                    ImageDescription.Caption = value;
                    OnPropertyChanged("Caption");
                }
            }

            public string ImagePath
            {
                get { return ImageDescription.FullFilePath; }
            }

            /// <summary>
            /// The ImageDescription setter raises no change notice, so this is called after
            /// swapping descriptions so that bound tiles re-read Caption and ImagePath.
            /// </summary>
            public void FullRefresh()
            {
                CallAllPropertiesChanged();
            }
        }/// public class ImageDescriptionItem

        /// <summary>
        /// One network-list entry, keyed by the object that stored images are associated with.
        /// </summary>
        public class NetworkItemDescription
        {
            public object OwnObject { get; set; }

            public NetworkItemDescription(object ownObject)
            {
                OwnObject = ownObject;
            }

            public string FieldName
            {
                get
                {
                    // A NetworkModel shows its Name and the SimulatorManager shows "System Level";
                    // any other object shows "Unknown".
                    if (OwnObject is NetworkModel)
                        return (OwnObject as NetworkModel).Name;
                    else if (OwnObject is SimulatorManager)
                        return "System Level";
                    else
                        return "Unknown";
                }
            }
        }

        #endregion /// Classes

        #region Fields

        /// <summary>
        /// Typed as object so it can hold DependencyProperty.UnsetValue, which stands for no
        /// preview image.
        /// </summary>
        object selectedImagePath = DependencyProperty.UnsetValue;

        NetworkItemDescription selectedNetwork;

        string selectedImageDescriptionCaptionText;
        string selectedImageAdditionalInfo;
        Visibility selectedImageHasAdditionalInfo = Visibility.Hidden;

        ManageImageCapturesWindow ownView;
        /// <summary>
        /// Starts as a no-op so OnClose can run even if Init was never called.
        /// </summary>
        Action onCloseAction = new Action(() => { });

        SimulatorManager simulator;

        ImageDescriptionItem selectedImageDescriptionItem;

        #endregion /// Fields

        #region Properties

        public ObservableCollection<NetworkItemDescription> AvailableNetworks { get; }
        public NetworkItemDescription SelectedNetwork
        {
            get { return selectedNetwork; }
            set { SetProperty(ref selectedNetwork, value); }
        }

        public string SelectedImageDescriptionCaptionText
        {
            get { return selectedImageDescriptionCaptionText; }
            set { SetProperty(ref selectedImageDescriptionCaptionText, value); }
        }

        public object SelectedImagePath
        {
            get { return selectedImagePath; }
            set { SetProperty(ref selectedImagePath, value); }
        }

        public string SelectedImageAdditionalInfo
        {
            get { return selectedImageAdditionalInfo; }
            set { SetProperty(ref selectedImageAdditionalInfo, value); }
        }

        public Visibility SelectedImageHasAdditionalInfo
        {
            get { return selectedImageHasAdditionalInfo; }
            set { SetProperty(ref selectedImageHasAdditionalInfo, value); }
        }

        public ObservableCollection<ImageDescriptionItem> ImagesBySelectedNet { get; }

        #endregion /// Properties

        #region Commands

        public ICommand SaveChangesCommand { get; }
        public ICommand CloseWindowCommand { get; }

        #endregion /// Commands

        public ManageImageCapturesWindowViewModel()
        {
            ImagesBySelectedNet = new ObservableCollection<ImageDescriptionItem>();
            AvailableNetworks = new ObservableCollection<NetworkItemDescription>();
            // PropertyChanged is not hooked yet, so this assignment does not rebuild the image
            // list.
            SelectedNetwork = null;

            SaveChangesCommand = new PDNA.Common.RelayCommand(SaveChangesClick);
            CloseWindowCommand = new PDNA.Common.RelayCommand(CloseSelfWindow);

            PropertyChanged += ManageImageCapturesWindowViewModel_PropertyChanged;
        }

        public void SetView(ManageImageCapturesWindow ownView)
        {
            this.ownView = ownView;
        }

        private void ManageImageCapturesWindowViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dropping the old selection makes OnSelectedNetworkChanged select the first image of
            // the new network.
            if (e.PropertyName == "SelectedNetwork") {
                selectedImageDescriptionItem = null;
                OnSelectedNetworkChanged();
                return;
            }
        }

        /// <summary>
        /// Sets SelectedNetwork to null first, so FillNetsList starts with no selection and can
        /// pick the network of the default image.
        /// </summary>
        public void Init(SimulatorManager simulator, Action onCloseAction, ImageDescription defaultSelectedImageDescription)
        {
            this.simulator = simulator;
            this.onCloseAction = onCloseAction;
            SelectedImageDescriptionCaptionText = null;
            SelectedNetwork = null;

            FillNetsList(defaultSelectedImageDescription);
        }

        private void FillNetsList(ImageDescription defaultSelectedImageDescription = null)
        {
            // Keeps only managed images that have an associated object, and adds each associated
            // object once in StoredImages order. Example: A on net1, B on net2 and C on net1 give
            // the entries [net1, net2].
            AvailableNetworks.Clear();
            var addedObjects = new HashSet<object>();
            foreach (var storedImage in simulator.Report.ImagesHelper.StoredImages)
            {
                if (storedImage.Managing == ImagesHelper.ManagingType.NoManaged) continue;

                if (storedImage.AssotiatedObject == null) continue;

                if (addedObjects.Contains(storedImage.AssotiatedObject)) continue;

                addedObjects.Add(storedImage.AssotiatedObject);

                var vmNetwork = new NetworkItemDescription(storedImage.AssotiatedObject);

                // The first entry whose object matches the default image's object becomes
                // selected, which at once rebuilds the image list through PropertyChanged.
                if (defaultSelectedImageDescription != null)
                    if (defaultSelectedImageDescription != null)
                        if (SelectedNetwork == null)
                            if (defaultSelectedImageDescription.AssotiatedObject == storedImage.AssotiatedObject)
                                SelectedNetwork = vmNetwork;

                AvailableNetworks.Add(vmNetwork);
            }

            // With no default image, or none that matched, the first network is selected. When
            // SelectedNetwork is still non-null here, nothing is chosen.
            if (SelectedNetwork == null)
                if (AvailableNetworks.Count > 0)
                    SelectedNetwork = AvailableNetworks[0];

            // Runs after the list rebuild picked the first tile, and replaces that choice with the
            // requested image if that image's tile is present.
            if (defaultSelectedImageDescription != null)
                OnImageSelected(defaultSelectedImageDescription);
        }

        private void OnSelectedNetworkChanged()
        {
            // Builds new tile objects each time, so item references from before the rebuild no
            // longer match any tile.
            ImagesBySelectedNet.Clear();

            ImageDescriptionItem firstValidDescriptionItem = null;

            if (SelectedNetwork != null)
            {
                // Only probe-result and screenshot images are listed; they appear in the order the
                // helper returns.
                List<ImageDescription> images = simulator.Report.ImagesHelper.FilterStoredImagesByAssotiatedObject(SelectedNetwork.OwnObject, new ImagesHelper.ManagingType[] { ImagesHelper.ManagingType.ManagedAsProbeResult, ImagesHelper.ManagingType.ManagedAsScreenshot });
                foreach (var storedImage in images)
                {
                    var itemVM = new ImageDescriptionItem();
                    itemVM.ImageDescription = storedImage;
                    ImagesBySelectedNet.Add(itemVM);
                    if (firstValidDescriptionItem == null)
                        firstValidDescriptionItem = itemVM;
                }
            }

            // A tile is only picked when nothing is selected. With no network or no images, this
            // passes null and clears the preview.
            if (selectedImageDescriptionItem == null)
                OnImageSelected(firstValidDescriptionItem);
        }

        public void OnImageItemMouseHover(ImageDescriptionItem imageDescription)
        {
            imageDescription.ShowLense = Visibility.Visible;

            // The left arrow is hidden on the first tile and the right arrow on the last. With
            // three tiles, hovering the middle one shows both arrows, hovering the first shows
            // only the right one, and a single tile shows neither.
            imageDescription.ShowLeftArrow = (ImagesBySelectedNet[0] != imageDescription) ? Visibility.Visible : Visibility.Hidden;
            imageDescription.ShowRightArrow = (ImagesBySelectedNet[ImagesBySelectedNet.Count - 1] != imageDescription) ? Visibility.Visible : Visibility.Hidden;
        }

        public void OnImageItemMouseLeave(ImageDescriptionItem imageDescription)
        {
            imageDescription.ShowLense = Visibility.Hidden;
            imageDescription.ShowLeftArrow = Visibility.Hidden;
            imageDescription.ShowRightArrow = Visibility.Hidden;
        }

        /// <summary>
        /// The tile objects stay where they are and their ImageDescriptions are swapped, so the
        /// collection never raises a move.
        /// </summary>
        private void SwitchImagesInList(int numA, int numB)
        {

            var tempImageDescription = ImagesBySelectedNet[numB].ImageDescription;

            ImagesBySelectedNet[numB].ImageDescription = ImagesBySelectedNet[numA].ImageDescription;
            ImagesBySelectedNet[numB].FullRefresh();

            ImagesBySelectedNet[numA].ImageDescription = tempImageDescription;
            ImagesBySelectedNet[numA].FullRefresh();

            // The same swap is applied to the report's own ordering.
            simulator.Report.ImagesHelper.SwitchImagesOrdering(ImagesBySelectedNet[numA].ImageDescription, ImagesBySelectedNet[numB].ImageDescription);

            // The selection follows the moved image. Example: moving index 2 left gives numA=2 and
            // numB=1, so a selection at tile 2 becomes tile 1.
            if (selectedImageDescriptionItem == ImagesBySelectedNet[numA])
                selectedImageDescriptionItem = ImagesBySelectedNet[numB];
            else if (selectedImageDescriptionItem == ImagesBySelectedNet[numB])
                selectedImageDescriptionItem = ImagesBySelectedNet[numA];

            foreach (var itemVM in ImagesBySelectedNet)
                itemVM.ShowSelectionBorder = (selectedImageDescriptionItem == itemVM) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Compares by reference and gives -1 when the item is not in the current list.
        /// </summary>
        public int FindImageOrderIndex(ImageDescriptionItem imageDescription)
        {
            var resIndex = 0;
            foreach (var imgItem in ImagesBySelectedNet)
            {
                if (imgItem == imageDescription) return resIndex;
                resIndex++;
            }
            return -1;
        }

        public void MoveImageLeft(ImageDescriptionItem imageDescription)
        {
            var i = FindImageOrderIndex(imageDescription);

            // Index 0 has no left neighbour, and -1 (not found) also fails this test.
            if (i > 0)
                SwitchImagesInList(i, i - 1);
        }

        public void MoveImageRight(ImageDescriptionItem imageDescription)
        {
            var i = FindImageOrderIndex(imageDescription);

            // The last tile has no right neighbour.
            if (i < ImagesBySelectedNet.Count - 1)
                SwitchImagesInList(i, i + 1);
        }

        public void OnImageItemMouseDown(ImageDescriptionItem imageDescription)
        {
            OnImageSelected(imageDescription);
        }

        public void OnDeleteImageClick(ImageDescriptionItem imageDescription)
        {
            // Anything other than Yes leaves the image untouched.
            if (Melnotro.Controls.Wpf.MessageBox.Show("Do you really want to delete this image?", "Really?", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes) return;

            imageDescription.ShowLense = Visibility.Hidden;

            simulator.Report.ImagesHelper.MarkImageAsDeleted(imageDescription.ImageDescription);

            // Closes the dialog when no stored picture is a managed one, which the network list shows.
            if (simulator.Report.ImagesHelper.StoredImages.All(img => img.Managing == ImagesHelper.ManagingType.NoManaged))
            {
                //Destroys the window
                System.Windows.MessageBox.Show("No images stored!", "No images stored!", MessageBoxButton.OK, MessageBoxImage.Error);
                // Closing also runs the close callback through the window's Closed handler.
                CloseSelfWindow();
                return;
            }

            // When the current network has no listed images left, the network list is rebuilt.
            if (simulator.Report.ImagesHelper.FilterStoredImagesByAssotiatedObject(SelectedNetwork.OwnObject,
                new ImagesHelper.ManagingType[] { ImagesHelper.ManagingType.ManagedAsProbeResult,
                                                  ImagesHelper.ManagingType.ManagedAsScreenshot }).Count == 0)
            {
                //If no images left per selected network, update list of networks
                FillNetsList(null);
                // FillNetsList does not clear SelectedNetwork, so the old entry would otherwise
                // stay selected. This assignment triggers the image-list rebuild.
                SelectedNetwork = AvailableNetworks[0];
                return;
            }

            // Clearing the selection only when the deleted tile was selected lets the rebuild fall
            // back to the first image.
            if (selectedImageDescriptionItem == imageDescription)
                selectedImageDescriptionItem = null;
            OnSelectedNetworkChanged();
        }

        private void CloseSelfWindow()
        {
            // The preview and tiles are cleared before the window is hidden and closed.
            SelectedImagePath = DependencyProperty.UnsetValue;
            ImagesBySelectedNet.Clear();
            ownView.Hide();
            ownView.Close();
        }

        /// <summary>
        /// Finds the tile wrapping this exact description by reference. If there is none, the
        /// selection does not change.
        /// </summary>
        private void OnImageSelected(ImageDescription imageDescription)
        {
            foreach (var itemVM in ImagesBySelectedNet)
                if (itemVM.ImageDescription == imageDescription)
                {
                    OnImageSelected(itemVM);
                    return;
                }
        }

        private void OnImageSelected(ImageDescriptionItem imageDescription)
        {
            selectedImageDescriptionItem = imageDescription;
            // With no selection, the caption box shows an empty string and the preview gets
            // UnsetValue.
            SelectedImageDescriptionCaptionText = (selectedImageDescriptionItem == null) ? "" : selectedImageDescriptionItem.Caption;
            SelectedImagePath = (selectedImageDescriptionItem == null) ? DependencyProperty.UnsetValue : selectedImageDescriptionItem.ImagePath;

            // Extra info is shown only when the image has an AdditionalInfoObject, and its
            // ToString text is used.
            SelectedImageHasAdditionalInfo = (selectedImageDescriptionItem == null || selectedImageDescriptionItem.ImageDescription.AdditionalInfoObject == null) ? Visibility.Hidden : Visibility.Visible;
            SelectedImageAdditionalInfo = (SelectedImageHasAdditionalInfo == Visibility.Visible) ? selectedImageDescriptionItem.ImageDescription.AdditionalInfoObject.ToString() : "";

            foreach (var itemVM in ImagesBySelectedNet)
                itemVM.ShowSelectionBorder = (selectedImageDescriptionItem == itemVM) ? Visibility.Visible : Visibility.Hidden;
        }

        private void SaveChangesClick()
        {
            // With no selected image, the edited caption text is dropped.
            if (selectedImageDescriptionItem == null) return;

            selectedImageDescriptionItem.Caption = SelectedImageDescriptionCaptionText;
        }

        /// <summary>
        /// Called by the window's Closed handler.
        /// </summary>
        public void OnClose()
        {
            onCloseAction();
        }
    }
}
