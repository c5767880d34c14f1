using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    // The base of a drawing document's pages and items, which no file of the tree held: written from its callers. The
    // constructor calls Initialize before the derived class's field initializers run (the page's handler relies on it).
    public abstract class DrawingObject : INotifyPropertyChanged
    {
        private DrawingDocument document;

        protected DrawingObject(int id)
        {
            Id = id;
            Initialize();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler DrawingDocumentChanged;

        public int Id { get; set; }

    /// <summary>
    /// The id as invariant text (the geometry maker's group names).
    /// </summary>
    public string IdString => Id.ToString(CultureInfo.InvariantCulture);

        public DrawingDocument Document
        {
            get => document;
            set
            {
                if (ReferenceEquals(document, value))
                    return;
                document = value;
                DrawingDocumentChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public virtual void InvalidateVisual()
        {
        }

        protected virtual void Initialize()
        {
        }

        /// <summary>
    /// Tells the object's listeners that the property changed (a host tells its children so).
    /// </summary>
    public void NotifyPropertyChanged(string propertyName) => OnPropertyChanged(propertyName);

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
