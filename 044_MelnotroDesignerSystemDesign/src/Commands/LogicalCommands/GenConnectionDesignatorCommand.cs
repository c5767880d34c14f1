/*
 * Generates a designator for a logical connection and stores it in the connection's Designator
 * property through the deferred-change base. The pattern comes from the defaults settings, chosen
 * by the connection's type. The designator is then produced for the connection's document using
 * that pattern.
 */
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants;
using Melnotro.Designer.SystemDesign.Interfaces.Preferences;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;
using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;

namespace Melnotro.Designer.SystemDesign.Commands.LogicalCommands
{
    public class GenConnectionDesignatorCommand : DeferredPropertyChangeCommand<LogicalConnection, string>
    {
        [Import]
        private IPrimitivesDefaultsSettingsService primitivesDefaultsSettings;

        public GenConnectionDesignatorCommand(LogicalConnection connection) : base(connection) { }

        private LogicalConnection Connection => Object;
        protected override Expression<Func<LogicalConnection, string>> Projection => c => c.Designator;

        /// <summary>
        /// Called by the base only on the first Execute, so the generated designator stays fixed
        /// for later redo.
        /// </summary>
        protected override string GetNewValue()
        {
            var document = Connection.Document;
            var pattern = primitivesDefaultsSettings.GetConnectionDesignatorPattern(Connection.ConnectionType);
            return Generator.GenLogicalConnectionDesignator(document, pattern);
        }
    }
}
