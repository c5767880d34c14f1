// The options of a drawing document (snapping, grid, sheet and border colours, zones, font, precisions, line styles),
// which no file of the tree held: written from its callers. Each change is notified by the option's name; the
// document passes it on as its DocumentOptionsChanged.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document
{
    /// <summary>
    /// Every property here is a plain field behind Set, so each setter raises PropertyChanged only
    /// when the value really changes, and it carries that property's own name. Nothing is
    /// validated: any double, int, string or null is stored as given. A new instance holds the
    /// field defaults (false, 0, null, default structs and enums) until a caller sets each option.
    /// </summary>
    public class DrawingDocumentOptions : INotifyPropertyChanged
    {
        private bool snapToGrid;
        private bool snapEnabled;
        private bool snapToVertices;
        private bool snapToLineCenters;
        private bool snapToCircleCenters;
        private bool snapToPrimitiveBoundaries;
        private bool gridVisible;
        private double gridSize;
        private double gridMultiplier;
        private Color gridColor;
        private double snappingDistance;
        private Scale scale;
        private Color sheetColor;
        private Color borderColor;
        private ZoneOrigin zoneOrigin;
        private ZoneLetterPosition zoneLetterPosition;
        private bool iterateZonesAcrossSheets;
        private FontStyle fontStyle;
        private int primaryNominalPrecision;
        private int primaryTolerancePrecision;
        private int dualNominalPrecision;
        private int dualTolerancePrecision;
        /// <summary>
        /// Compared by string value, so assigning an equal string that is a different instance
        /// raises nothing; null is accepted and stored.
        /// </summary>
        private string decimalSeparator;
        /// <summary>
        /// Only replacing the whole object raises LineStyleSettings here; changes made inside the
        /// held object pass through no setter of this class.
        /// </summary>
        private LineStyleSettings lineStyleSettings;

        /// <summary>
        /// Raised synchronously inside the setter, on the caller's thread, at most once for each
        /// assignment.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public bool SnapToGrid
        {
            get => snapToGrid;
            set => Set(ref snapToGrid, value);
        }

        public bool SnapEnabled
        {
            get => snapEnabled;
            set => Set(ref snapEnabled, value);
        }

        public bool SnapToVertices
        {
            get => snapToVertices;
            set => Set(ref snapToVertices, value);
        }

        public bool SnapToLineCenters
        {
            get => snapToLineCenters;
            set => Set(ref snapToLineCenters, value);
        }

        public bool SnapToCircleCenters
        {
            get => snapToCircleCenters;
            set => Set(ref snapToCircleCenters, value);
        }

        public bool SnapToPrimitiveBoundaries
        {
            get => snapToPrimitiveBoundaries;
            set => Set(ref snapToPrimitiveBoundaries, value);
        }

        public bool GridVisible
        {
            get => gridVisible;
            set => Set(ref gridVisible, value);
        }

        /// <summary>
        /// The comparison in Set treats NaN as equal to NaN, so assigning NaN to a GridSize that
        /// already holds NaN raises nothing.
        /// </summary>
        public double GridSize
        {
            get => gridSize;
            set => Set(ref gridSize, value);
        }

        public double GridMultiplier
        {
            get => gridMultiplier;
            set => Set(ref gridMultiplier, value);
        }

        public Color GridColor
        {
            get => gridColor;
            set => Set(ref gridColor, value);
        }

        public double SnappingDistance
        {
            get => snappingDistance;
            set => Set(ref snappingDistance, value);
        }

        public Scale Scale
        {
            get => scale;
            set => Set(ref scale, value);
        }

        public Color SheetColor
        {
            get => sheetColor;
            set => Set(ref sheetColor, value);
        }

        public Color BorderColor
        {
            get => borderColor;
            set => Set(ref borderColor, value);
        }

        public ZoneOrigin ZoneOrigin
        {
            get => zoneOrigin;
            set => Set(ref zoneOrigin, value);
        }

        public ZoneLetterPosition ZoneLetterPosition
        {
            get => zoneLetterPosition;
            set => Set(ref zoneLetterPosition, value);
        }

        public bool IterateZonesAcrossSheets
        {
            get => iterateZonesAcrossSheets;
            set => Set(ref iterateZonesAcrossSheets, value);
        }

        public FontStyle FontStyle
        {
            get => fontStyle;
            set => Set(ref fontStyle, value);
        }

        public int PrimaryNominalPrecision
        {
            get => primaryNominalPrecision;
            set => Set(ref primaryNominalPrecision, value);
        }

        public int PrimaryTolerancePrecision
        {
            get => primaryTolerancePrecision;
            set => Set(ref primaryTolerancePrecision, value);
        }

        public int DualNominalPrecision
        {
            get => dualNominalPrecision;
            set => Set(ref dualNominalPrecision, value);
        }

        public int DualTolerancePrecision
        {
            get => dualTolerancePrecision;
            set => Set(ref dualTolerancePrecision, value);
        }

        public string DecimalSeparator
        {
            get => decimalSeparator;
            set => Set(ref decimalSeparator, value);
        }

        public LineStyleSettings LineStyleSettings
        {
            get => lineStyleSettings;
            set => Set(ref lineStyleSettings, value);
        }

        /// <summary>
        /// The name defaults to the calling member through CallerMemberName; with no subscribers
        /// the null-conditional call does nothing. An override that does not call this base stops
        /// the event entirely.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // EqualityComparer<T>.Default uses the type's own Equals: value equality for Color and
            // double, and reference identity for a class that does not override Equals. A repeated
            // assignment is therefore silent.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            // The field is written before the event is raised, so a handler that reads the
            // property back sees the new value.
            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}
