/*
 * Sets or clears the ExternalNetName and SystemDesignCompoundConnectionSourceId parameters on a
 * pin through a lazily created ParameterEditor that shares this editor's AddCommand.
 */
using System;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal class PinEditor : BaseLogicalObjectEditor
    {
        #region Constructors

        internal PinEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
            : base(propertyCommandService, commandOutputer)
        { }

        #endregion

        #region Private Properties

        private ParameterEditor ParameterEditor
        {
            get { return this.parameterEditor ?? (this.parameterEditor = new ParameterEditor(this.PropertyCommandService, this.AddCommand)); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// A null or empty name removes the ExternalNetName parameter instead of storing an empty
        /// value; the optional document is passed through to the parameter editor.
        /// </summary>
        internal void SetExternalNetName(Pin pin, string netName, LogicalDocument document = null)
        {
            if (string.IsNullOrEmpty(netName))
            {
                this.ParameterEditor.RemoveParameterIfExists(pin, "ExternalNetName");
                return;
            }

            this.ParameterEditor.SetParameterValue(pin, "ExternalNetName", netName, document);
        }

        /// <summary>
        /// Same rule as SetExternalNetName: a null or empty id removes the parameter, and any other
        /// value is written.
        /// </summary>
        internal void SetSystemDesignCompoundConnectionSourceId(Pin pin, string sourceId, LogicalDocument document = null)
        {
            if (string.IsNullOrEmpty(sourceId))
            {
                this.ParameterEditor.RemoveParameterIfExists(pin, "SystemDesignCompoundConnectionSourceId");
                return;
            }

            this.ParameterEditor.SetParameterValue(pin, "SystemDesignCompoundConnectionSourceId", sourceId, document);
        }

        /// <summary>
        /// Unlike SetExternalNetName with a null name, which removes the parameter, this keeps the
        /// ExternalNetName parameter and writes a null value to it.
        /// </summary>
        internal void SetDynamicExternalNetName(Pin pin, LogicalDocument document = null)
        {
            this.ParameterEditor.SetParameterValue(pin, "ExternalNetName", null, document);
        }

        #endregion

        #region Private Fields

        private ParameterEditor parameterEditor;

        #endregion
    }
}
