using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelsaRix.UI.Controls;

namespace GalroZo.UI.Controls
{
    /// <summary>
    /// The add-in's own settings as one section of the configuration form: the part number
    /// property, the library reference option and the board part number option. The part number
    /// list is filled with the property names of the open project or library.
    /// </summary>
    public class MelnotroControlsGroup : BaseControl
    {
        private readonly List<BaseControl> sections;

        public MelnotroControlsGroup()
        {
            var partNumberSelector = new PartNumberSelector();
            partNumberSelector.CADPropertiesInitializing += properties => this.CADPropertiesProvider?.Invoke(properties);
            this.sections = new List<BaseControl> { partNumberSelector, new LibraryReferenceSettings(), new BoardPartNumberSettings() };

            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Dock = DockStyle.Fill };
            foreach (var section in this.sections)
            {
                layout.Controls.Add(section);
            }
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(layout);
        }

        public override void FillFormData()
        {
            foreach (var section in this.sections)
            {
                section.Configuration = this.Configuration;
                section.FillFormData();
            }
        }

        /// <summary>
        /// Every section saves; the group succeeds only when all of them do.
        /// </summary>
        public override bool SaveFormData()
        {
            return this.sections.Select(section => section.SaveFormData()).ToList().All(saved => saved);
        }
    }
}
