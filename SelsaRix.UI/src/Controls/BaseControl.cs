using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelsaRix.ConfigurationStore.Models;

namespace SelsaRix.UI.Controls
{
    /// <summary>
    /// A settings section of the configuration form: it shows the values of Configuration
    /// (FillFormData) and writes them back when the form is saved (SaveFormData).
    /// </summary>
    public class BaseControl : UserControl
    {
        /// <summary>
        /// The configuration the form edits; set by the form before FillFormData.
        /// </summary>
        public ConfigurationModel Configuration { get; set; }

        /// <summary>
        /// Adds the property names of the open CAD document to the given list; set by the form.
        /// </summary>
        public Action<ICollection<string>> CADPropertiesProvider { get; set; }

        public virtual void FillFormData()
        {
        }

        /// <summary>
        /// False keeps the form open and the configuration unsaved.
        /// </summary>
        public virtual bool SaveFormData()
        {
            return true;
        }
    }
}
