using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page
{
    /// <summary>
    /// A page's sheet: its size and margin, its zones, and where its size comes from (custom, a
    /// standard size, a template). A change is announced before it is stored, with the current and
    /// the new value, and after.
    /// </summary>
    public class PageProperties : INotifyPropertyChanged
    {
        private Size size;
        private Margin margin;
        private int horizontalZoneCount;
        private int verticalZoneCount;
        private bool showZones;
        private string templateFileName;
        private string standardSizeName;
        private PageSizingMode pageSizingMode;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<PagePropertiesChangeEventArgs> BeforePropertyChange;

        public Size Size
        {
            get => this.size;
            set => this.Set(ref this.size, value);
        }

        public Margin Margin
        {
            get => this.margin;
            set => this.Set(ref this.margin, value);
        }

        public int HorizontalZoneCount
        {
            get => this.horizontalZoneCount;
            set => this.Set(ref this.horizontalZoneCount, value);
        }

        public int VerticalZoneCount
        {
            get => this.verticalZoneCount;
            set => this.Set(ref this.verticalZoneCount, value);
        }

        public bool ShowZones
        {
            get => this.showZones;
            set => this.Set(ref this.showZones, value);
        }

        public string TemplateFileName
        {
            get => this.templateFileName;
            set => this.Set(ref this.templateFileName, value);
        }

        public string StandardSizeName
        {
            get => this.standardSizeName;
            set => this.Set(ref this.standardSizeName, value);
        }

        public PageSizingMode PageSizingMode
        {
            get => this.pageSizingMode;
            set => this.Set(ref this.pageSizingMode, value);
        }

        /// <summary>
        /// An equal value changes nothing and announces nothing.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            this.BeforePropertyChange?.Invoke(this, new PagePropertiesChangeEventArgs(propertyName, field, value));
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// A sheet property about to change: its name, its current and its new value.
    /// </summary>
    public class PagePropertiesChangeEventArgs : EventArgs
    {
        public PagePropertiesChangeEventArgs(string propertyName, object currentValue, object newValue)
        {
            this.PropertyName = propertyName;
            this.CurrentValue = currentValue;
            this.NewValue = newValue;
        }

        public string PropertyName { get; }

        public object CurrentValue { get; }

        public object NewValue { get; }
    }
}
