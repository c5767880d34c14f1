// The base of a drawing document's items, which no file of the tree held: written from its callers (the items that
// derive from it, their hosts, pages, behaviours and editors).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Validations;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    public abstract class DrawingDocumentItem : DrawingObject
    {
        private readonly List<IBehaviour> behaviours = new List<IBehaviour>();
        private DrawingDocumentPage page;
        private bool isSelected;
        private int initializeCount;

        protected DrawingDocumentItem(int id) : base(id)
        {
        }

        public abstract DrawingDocumentItemType ItemType { get; }

        /// <summary>
        /// The host item (a block, a group, a connection) whose child this item is; null for a page's own item.
        /// </summary>
        public DrawingDocumentItem Parent { get; set; }

        public DrawingDocumentPage Page
        {
            get => page;
            set
            {
                if (ReferenceEquals(page, value))
                    return;
                DrawingDocumentPage oldPage = page;
                page = value;
                OnPageChanged(oldPage, value);
            }
        }

        public virtual bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                    return;
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Whether the item is saved with its document.
        /// </summary>
        public virtual bool IsPersistent => true;

        /// <summary>
        /// Whether a selection (select all, a click) may take the item; a template's items may not.
        /// </summary>
        public bool Selectable { get; set; } = true;

        /// <summary>
        /// Whether the item was made from the document's sheet template.
        /// </summary>
        public bool OriginatedFromTemplate { get; set; }

        /// <summary>
        /// True between BeginInitialize and the matching EndInitialize.
        /// </summary>
        public bool IsInitializing => initializeCount > 0;

        /// <summary>
        /// The rules Validate applies; an item registers its own.
        /// </summary>
        protected RuleCollection<DrawingDocumentItem> Rules { get; } = new RuleCollection<DrawingDocumentItem>();

        /// <summary>
        /// Whether the last Validate found a rule the item does not pass.
        /// </summary>
        public bool HasErrors { get; private set; }

        /// <summary>
        /// While set, an item's setters skip the redraw a change would start.
        /// </summary>
        public bool FreezePropertyChangedEvents { get; set; }

        public virtual IEnumerable<Point> LinkedPropertySnapPoints => Enumerable.Empty<Point>();

        public virtual Rect GetBounds() => Rect.Empty;

        /// <summary>
        /// The bounds with everything the item may draw around itself; the bounds themselves unless an item says more.
        /// </summary>
        public virtual Rect GetMaximumBounds() => GetBounds();

        /// <summary>
        /// A copy of the item for another document, on no page.
        /// </summary>
        public abstract DrawingDocumentItem CloneToDocument(DrawingDocument document);

        public virtual void BeginInitialize()
        {
            initializeCount++;
        }

        public virtual void EndInitialize(bool invalidate = true)
        {
            if (initializeCount > 0)
                initializeCount--;
            if (invalidate && initializeCount == 0)
                InvalidateVisual();
        }

        public virtual void Validate()
        {
            HasErrors = Rules.Apply(this, null).Count > 0;
        }

        /// <summary>
        /// Sets the field and tells the listeners, when the value differs; true when it did.
        /// </summary>
        protected bool SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Brings the style's dash pattern and thickness up to the document's presets that it names.
        /// </summary>
        public void ActualizeLineStyle(LineStyle lineStyle)
        {
            LineStyleSettings settings = Document?.DocumentOptions?.LineStyleSettings;
            if (lineStyle == null || settings == null)
                return;
            if (lineStyle.DashPatternPresetId.HasValue)
            {
                double[] dashPattern = settings.GetDashPatternById(lineStyle.DashPatternPresetId.Value);
                if (dashPattern != null)
                    lineStyle.DashPattern = dashPattern;
            }

            if (lineStyle.ThicknessPresetId.HasValue)
                lineStyle.Thickness = settings.GetThicknessById(lineStyle.ThicknessPresetId.Value);
        }

        public T GetBehaviour<T>() => behaviours.OfType<T>().FirstOrDefault();

        public IEnumerable<T> GetBehaviours<T>() => behaviours.OfType<T>();

        public IEnumerable<T> GetAllBehaviours<T>() => GetBehaviours<T>();

        public IEnumerable<IBehaviour> GetBehaviours() => behaviours;

        protected void RegisterBehaviour(IBehaviour behaviour)
        {
            behaviour.InitializeContainer(this);
            behaviours.Add(behaviour);
        }

        protected virtual void OnPageChanged(DrawingDocumentPage oldPage, DrawingDocumentPage newPage)
        {
        }
    }
}
