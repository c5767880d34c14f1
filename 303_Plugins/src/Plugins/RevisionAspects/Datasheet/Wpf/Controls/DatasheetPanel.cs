/*
 * Acts as a ListView that accepts file drops and hands each Drop and DragOver event to a bindable
 * command, while painting a drop-target picture behind its items. Whenever VisualState changes or
 * the control is resized, SetBackgroundImage rebuilds BackgroundBrush, but only in the two
 * drag-and-drop states; Empty and Filled keep whatever brush was last set. The two pictures live
 * in static weak references shared by every panel and are reloaded from their pack URIs if they
 * have been collected.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using VaultExplorer.Common.Wpf.Utils;


namespace Plugins.RevisionAspects.Datasheet.Wpf.Controls
{
    /// <summary>
    /// DropFiles panel
    /// </summary>
    public class DatasheetPanel : ListView
    {
        private const string AnyDatasheetsImageUriText = @"pack://application:,,,/Plugins.RevisionAspects.Datasheet.Wpf;component/Resources/Atina_200_DropFiles.png";
        private const string NoDatasheetsImageUriText = @"pack://application:,,,/Plugins.RevisionAspects.Datasheet.Wpf;component/Resources/Atina_330_DropFiles.png";
        /// <summary>
        /// Both offsets feed the TranslateTransform of the DragAndDrop brush, moving the centred
        /// picture 15 units left and 15 units up.
        /// </summary>
        private const int VerticalScrollBarWidth = -15;
        private const int HorizontalScrollBarHeigth = -15;
        /// <summary>
        /// Weak references let the bitmaps be collected when no brush holds them; GetBitmapImage
        /// reloads them on demand.
        /// </summary>
        private static readonly WeakReference<BitmapImage> anyDatasheetsImageRef = new(WpfIcons.GetImage(new Uri(AnyDatasheetsImageUriText)));
        private static readonly WeakReference<BitmapImage> noDatasheetsImageRef = new(WpfIcons.GetImage(new Uri(NoDatasheetsImageUriText)));

        public static readonly DependencyProperty DropCommandProperty = DependencyProperty.Register("DropCommand", typeof(ICommand), typeof(DatasheetPanel), null);
        public static readonly DependencyProperty DragOverCommandProperty = DependencyProperty.Register("DragOverCommand", typeof(ICommand), typeof(DatasheetPanel), null);
        public static readonly DependencyProperty VisualStateProperty = DependencyProperty.Register(
            nameof(VisualState), typeof(DatasheetStates), typeof(DatasheetPanel), new PropertyMetadata(DatasheetStates.DragAndDropEmpty, OnVisualStateChanged));
        /// <summary>
        /// Static initializers run in textual order, so the weak-reference fields above already
        /// exist when GetBitmapImage runs here; this default BitmapImage is one instance shared by
        /// all panels.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageProperty = DependencyProperty.Register(
            nameof(BackgroundImage), typeof(BitmapImage), typeof(DatasheetPanel), new PropertyMetadata(GetBitmapImage(false)));
        /// <summary>
        /// Shared default brush; the constructor replaces it with a per-instance one.
        /// </summary>
        public static readonly DependencyProperty BackgroundBrushProperty = DependencyProperty.Register(
            nameof(BackgroundBrush), typeof(ImageBrush), typeof(DatasheetPanel),
            new PropertyMetadata(new ImageBrush { AlignmentX = AlignmentX.Center, AlignmentY = AlignmentY.Center, Stretch = Stretch.None }));

        public DatasheetStates VisualState
        {
            get => (DatasheetStates)GetValue(VisualStateProperty);
            set => SetValue(VisualStateProperty, value);
        }
        public BitmapImage BackgroundImage
        {
            get => (BitmapImage)GetValue(BackgroundImageProperty);
            set => SetValue(BackgroundImageProperty, value);
        }
        public ImageBrush BackgroundBrush
        {
            get => (ImageBrush)GetValue(BackgroundBrushProperty);
            set => SetValue(BackgroundBrushProperty, value);
        }
        public ICommand DropCommand
        {
            get => (ICommand)GetValue(DropCommandProperty);
            set => SetValue(DropCommandProperty, value);
        }
        public ICommand DragOverCommand
        {
            get => (ICommand)GetValue(DragOverCommandProperty);
            set => SetValue(DragOverCommandProperty, value);
        }

        static DatasheetPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DatasheetPanel), new FrameworkPropertyMetadata(typeof(DatasheetPanel)));
        }

        public DatasheetPanel()
        {
            SizeChanged += OnSizeChanged;
            AllowDrop = true;
            // Takes BackgroundImage as it is at construction; later changes to BackgroundImage are
            // not copied into this brush, and the first SizeChanged replaces it according to
            // VisualState.
            BackgroundBrush =  new ImageBrush { AlignmentX = AlignmentX.Center, AlignmentY = AlignmentY.Center, 
                                                Stretch = Stretch.None, ImageSource = BackgroundImage };
            Drop += OnDrop;
            DragOver += DatasheetPanel_DragOver;
        }

        private static void OnVisualStateChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            if (dependencyObject is DatasheetPanel datasheetPanel)
            {
                // Uses the current actual size, so a state change before the first layout scales
                // against 0 x 0.
                datasheetPanel.SetBackgroundImage((DatasheetStates)e.NewValue, new Size(datasheetPanel.ActualWidth, datasheetPanel.ActualHeight));
            }
        }

        private static BitmapImage GetBitmapImage(bool useNoItemsImage)
        {
            var bitmapRef = useNoItemsImage ? noDatasheetsImageRef : anyDatasheetsImageRef;
            // A collected target, or a null one, is reloaded and stored again; returning the
            // strong reference keeps it alive while a brush uses it.
            if (!bitmapRef.TryGetTarget(out var image) || image is null)
            {
                bitmapRef.SetTarget(image = WpfIcons.GetImage(new Uri(useNoItemsImage ? NoDatasheetsImageUriText : AnyDatasheetsImageUriText)));
            }
            return image;
        }

        private void OnDrop(object sender, DragEventArgs dragEventArgs)
        {
            // With no command bound the drop is ignored; CanExecute is not consulted.
            DropCommand?.Execute(dragEventArgs);
        }

        private void DatasheetPanel_DragOver(object sender, DragEventArgs dragEventArgs)
        {
            DragOverCommand?.Execute(dragEventArgs);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            SetBackgroundImage(VisualState, sizeChangedEventArgs.NewSize);
        }

        private void SetBackgroundImage(DatasheetStates state, Size controlSize)
        {
            // Empty and Filled return here, leaving BackgroundBrush unchanged.
            if (state != DatasheetStates.DragAndDrop && state != DatasheetStates.DragAndDropEmpty)
            {
                return;
            }

            // TransformedBitmap accepts Source and Transform only between BeginInit and EndInit,
            // so both are set before EndInit in each branch.
            var bitmap = new TransformedBitmap();
            bitmap.BeginInit();

            if (state == DatasheetStates.DragAndDrop)
            {
                bitmap.Source = GetBitmapImage(false);
                // Scaling applies only when either side is under 300; otherwise the picture keeps
                // its own size.
                if (controlSize.Width < 300 || controlSize.Height < 300)
                {
                    bitmap.Transform = GetImageTransform(controlSize, new Size(bitmap.Source.Width, bitmap.Source.Height));
                }

                bitmap.EndInit();
                BackgroundBrush = new ImageBrush { AlignmentX = AlignmentX.Center, AlignmentY = AlignmentY.Center,
                                                   Stretch = Stretch.None, ImageSource = bitmap, Transform = new TranslateTransform(VerticalScrollBarWidth, HorizontalScrollBarHeigth) };
            }
            else
            {
                bitmap.Source = GetBitmapImage(true);
                bitmap.EndInit();
                // The empty-drop picture is stretched over the whole control from the top-left,
                // with no scale or offset.
                BackgroundBrush = new ImageBrush { AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Top, Stretch = Stretch.Fill, ImageSource = bitmap };
            }
        }

        private ScaleTransform GetImageTransform(Size panelSize, Size imageSize)
        {
            var scaleTransform = new ScaleTransform();
            if (panelSize.Width < 300 || panelSize.Height < 300)
            {
                var panelMinDimension = Math.Min(panelSize.Width, panelSize.Height);
                // Example: a 240 x 400 panel gives min 240 and scale 160; a 200 x 200 image then
                // gets 0.8 on both axes.
                var scale = (panelMinDimension / 3) * 2;
                // Each axis is clamped at 1, so the picture is never enlarged; for a 320 x 100
                // image with scale 160, ScaleX is 0.5 and ScaleY is 1.
                scaleTransform.ScaleX = scale / imageSize.Width > 1 ? 1 : scale / imageSize.Width;
                scaleTransform.ScaleY = scale / imageSize.Height > 1 ? 1 : scale / imageSize.Height;
            }
            return scaleTransform;
        }
    }
}
