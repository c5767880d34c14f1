/*
 * Windows Forms options form that hosts one WPF element in the designer-created ElementHost
 * theHost. SetView swaps the hosted control, and the property-change helpers let subclasses raise
 * INotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using DXP;

namespace Melnotro.Vcs.Git.UI
{
    public partial class WpfOptionsForm : OptionsForm, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public WpfOptionsForm()
        {
            InitializeComponent();
        }

        protected UIElement Child
        {
            get => theHost.Child;
            set => theHost.Child = value;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns true and raises PropertyChanged only when the default equality comparer sees a
        /// difference; for example, setting 5 over 5 returns false and fires nothing.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            var changed = !EqualityComparer<T>.Default.Equals(field, value);

            if (changed)
            {
                field = value;
                OnPropertyChanged(propertyName);

                return true;
            }

            return changed;
        }

        /// <summary>
        /// Replaces any previously hosted element with the given control.
        /// </summary>
        public void SetView(UserControl control)
        {
            Child = control;
        }
    }
}
