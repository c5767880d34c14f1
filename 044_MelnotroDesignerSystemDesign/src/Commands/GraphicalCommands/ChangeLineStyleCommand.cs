/*
 * Runs a batch of line-style commands as one undoable action while preserving the document's line
 * style settings. Execute clones the current settings, runs each command, and then assigns a fresh
 * clone of the resulting settings back to the document options. Rollback undoes the commands in
 * their original order and then restores the clone taken before execution.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class ChangeLineStyleCommand : CommandBase
    {
        private readonly ICommand[] commands;
        private readonly DrawingDocumentOptions drawingDocumentOptions;
        private LineStyleSettings oldlineStyleSettings;

        public ChangeLineStyleCommand(ICommand[] commands, DrawingDocumentOptions documentOptions)
        {
            this.commands = commands;
            drawingDocumentOptions = documentOptions;
        }

        public override void Execute()
        {
            // A clone rather than a reference, so later changes made by the commands cannot alter
            // the saved state.
            oldlineStyleSettings = drawingDocumentOptions.LineStyleSettings.Clone();

            foreach (var command in commands)
            {
                command.Execute();
            }

            // Replaces the settings object with a new copy of itself, so the options receive a new
            // instance through the property setter after the commands have run.
            var clonedSettings = drawingDocumentOptions.LineStyleSettings.Clone();
            drawingDocumentOptions.LineStyleSettings = clonedSettings;
        }

        public override void Rollback()
        {
            foreach (var command in commands)
            {
                command.Rollback();
            }
            // Applied after the commands are rolled back, so the pre-execution settings take
            // effect last.
            drawingDocumentOptions.LineStyleSettings = oldlineStyleSettings;
        }
    }
}
