/*
 * Base view model for a layer name editor that subclasses extend through the virtual hooks.
 * Setting LayerName raises LayerName and IsChanged and then calls OnLayerNameSet. The
 * IDataErrorInfo indexer sends each property name to ValidateProperty, whose default returns null,
 * meaning no error.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Mvvm;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
    public class LayerEditorViewModel : ViewModelBase, IDataErrorInfo
    {
        string layerName = null;
        bool isValid;
        bool restrictEdit = false;
        List<string> errorList = new();

        public string LayerName
        {
            get { return layerName; }
            set
            {
                layerName = value;
                RaisePropertyChanged(nameof(LayerName));
                // IsChanged is computed, not stored, so it is raised whenever its inputs change;
                // it is raised here before the subclass hook runs.
                RaisePropertyChanged(nameof(IsChanged));
                OnLayerNameSet();
            }
        }

        protected virtual void OnLayerNameSet()
        {
        }

        public bool IsValid
        {
            get { return isValid; }
            protected set
            {
                isValid = value;
                RaisePropertyChanged(nameof(IsChanged));
            }
        }

        public bool RestrictEdit
        {
            get { return restrictEdit; }
            set
            {
                restrictEdit = value;
                RaisePropertyChanged(nameof(RestrictEdit));
            }
        }

        #region IDataErrorInfo implementation
        /// <summary>
        /// WPF-style validation calls this per bound property, and a non-null return is shown as
        /// that property's error.
        /// </summary>
        public string this[string columnName] => ValidateProperty(columnName);

        /// <summary>
        /// No object-level error is ever reported.
        /// </summary>
        public string Error => null;

        protected virtual string ValidateProperty(string propertyName)
        {
            return null;
        }
        #endregion

        public virtual bool IsLayerPairEditor => false;

        /// <summary>
        /// Recomputed on every read through GetIsChanged, which subclasses override; the base
        /// reports no change.
        /// </summary>
        public bool IsChanged => GetIsChanged();

        protected virtual bool GetIsChanged()
        {
            return false;
        }
    }
}
