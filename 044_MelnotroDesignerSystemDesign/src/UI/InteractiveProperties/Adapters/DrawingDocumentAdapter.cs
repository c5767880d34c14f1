using System.ComponentModel.Composition;
using System.Linq;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Parameters;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Document;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    /// <summary>
    /// The properties panel's view of a drawing document: its grid, snapping, font and sheet
    /// colours, its parameters, and its units, options and styles (each through an adapter of its
    /// own). Every change goes through the document's command context, so it can be undone. The
    /// builder composes the adapter (its imports) after creating it.
    /// </summary>
    public class DrawingDocumentAdapter : ChangeableObjectAdapter, IDrawingDocument
    {
        private readonly ISystemDesignServerDocument serverDocument;
        private int updateCount;

        public DrawingDocumentAdapter(ISystemDesignServerDocument serverDocument, DrawingDocument document)
            : base(document)
        {
            this.serverDocument = serverDocument;
        }

        public DrawingDocument DrawingDocument => Document;

        /// <summary>The document's own property and option changes (item adapters follow them).</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add => Document.PropertyChanged += value;
            remove => Document.PropertyChanged -= value;
        }

        public event System.ComponentModel.PropertyChangedEventHandler DocumentOptionsChanged
        {
            add => Document.DocumentOptionsChanged += value;
            remove => Document.DocumentOptionsChanged -= value;
        }

        private DrawingDocumentOptions Options => Document.DocumentOptions;

        /// <summary>
        /// The document's items are selected through their own adapters; the document offers none
        /// of its own.
        /// </summary>
        public ISelectableObject[] GetSelectableObjects()
        {
            return new ISelectableObject[0];
        }

        /// <summary>
        /// Changes made between BeginUpdate and the matching EndUpdate are held back from the
        /// document's listeners (the document's own update count), so many changes show once.
        /// </summary>
        public void BeginUpdate()
        {
            updateCount++;
            Document.BeginUpdate();
        }

        public void EndUpdate()
        {
            // An EndUpdate without its BeginUpdate is ignored, so the document's count stays
            // balanced.
            if (updateCount == 0)
                return;

            updateCount--;
            Document.EndUpdate();
        }

        public IServerDocument GetServerDocument()
        {
            return serverDocument as IServerDocument;
        }

        public LineStyleSettings GetLineSettings()
        {
            var settings = Options?.LineStyleSettings;
            if (settings == null)
                return default;

            return new LineStyleSettings
            {
                ThicknessPresets = settings.ThicknessPresets.Select(LineThicknessPresetConverter.ConvertTo).ToArray(),
                DashPatternPresets = settings.DashPatternPresets.Select(LineDashPatternPresetConveter.ConvertTo).ToArray()
            };
        }

        public double GetGridSize() => Options.GridSize;

        public void SetGridSize(double length) => ChangeOption(length, o => o.GridSize);

        public bool GetShowGrid() => Options.GridVisible;

        public void SetShowGrid(bool value) => ChangeOption(value, o => o.GridVisible);

        public uint GetGridColor() => ColorConverter.ConvertTo(Options.GridColor);

        public void SetGridColor(uint colorCode) => ChangeOption(ColorConverter.ConvertFrom(colorCode), o => o.GridColor);

        public bool GetSnapEnabled() => Options.SnapEnabled;

        public void SetSnapEnabled(bool value) => ChangeOption(value, o => o.SnapEnabled);

        public double GetSnapDistance() => Options.SnappingDistance;

        public void SetSnapDistance(double value) => ChangeOption(value, o => o.SnappingDistance);

        /// <summary>
        /// The document font carries its own colour.
        /// </summary>
        public FontStyle GetFontStyle()
        {
            var font = Options.FontStyle;
            return font == null ? default : FontStyleConverter.ConvertTo(font, font.Color);
        }

        public void SetFontStyle(FontStyle fontStyle) => ChangeOption(FontStyleConverter.ConvertFrom(fontStyle), o => o.FontStyle);

        public uint GetSheetBorderColor() => ColorConverter.ConvertTo(Options.BorderColor);

        public void SetSheetBorderColor(uint colorCode) => ChangeOption(ColorConverter.ConvertFrom(colorCode), o => o.BorderColor);

        public uint GetSheetColor() => ColorConverter.ConvertTo(Options.SheetColor);

        public void SetSheetColor(uint colorCode) => ChangeOption(ColorConverter.ConvertFrom(colorCode), o => o.SheetColor);

        /// <summary>
        /// Adds an editable user parameter under the first free name "Parameter1", "Parameter2",
        /// and so on.
        /// </summary>
        public void AddParameter()
        {
            var parameters = Document.Parameters;
            int number = 1;
            while (parameters.Any(p => p.Name == "Parameter" + number))
                number++;

            var parameter = new DrawingDocumentParameter
            {
                Name = "Parameter" + number,
                Value = string.Empty,
                IsEditable = true
            };

            ExecuteParametersCommand(parameter, AddOrRemoveOperation.Add);
        }

        /// <summary>
        /// Removes a user parameter by name; system and project parameters, and unknown names,
        /// are left alone.
        /// </summary>
        public void RemoveParameter(string parameterName)
        {
            var parameter = Document.Parameters.FirstOrDefault(p => p.Name == parameterName);
            if (parameter == null || parameter.IsSystem || parameter.IsProjectParameter)
                return;

            ExecuteParametersCommand(parameter, AddOrRemoveOperation.Remove);
        }

        public IDrawingDocumentParameter[] GetParameters()
        {
            return Document.Parameters
                .Select(p => (IDrawingDocumentParameter)new DrawingDocumentParameterAdapter(p, Document, PropertyCommandService))
                .ToArray();
        }

        public IDrawingDocumentUnits GetDocumentUnits()
        {
            return new DrawingDocumentUnitsAdapter(Document);
        }

        public IDrawingDocumentOptions GetDocumentOptions()
        {
            var options = new DrawingDocumentOptionsAdapter(Document);
            ComponentCompositionService?.SatisfyImportsOnce(options);
            return options;
        }

        public IDrawingDocumentStyles GetDocumentStyles()
        {
            return new DrawingDocumentStylesAdapter(Document, PropertyCommandService);
        }

        private void ChangeOption<TValue>(TValue value, System.Linq.Expressions.Expression<System.Func<DrawingDocumentOptions, TValue>> projection)
        {
            var options = Options;
            if (options == null)
                return;

            var command = PropertyCommandService.GetCommand(options, value, projection);
            if (command != null)
                Document.CommandContext.Execute(command);
            Document.Context?.SendMessage(new DrawingPrimitiveChangedMessage(this));
        }

        private void ExecuteParametersCommand(DrawingDocumentParameter parameter, AddOrRemoveOperation operation)
        {
            ICommand command = new AddOrRemoveCommand<System.Collections.Generic.List<DrawingDocumentParameter>, DrawingDocumentParameter>(
                Document.Parameters, parameter, operation,
                (parameters, item) => parameters.Add(item),
                (parameters, item) => parameters.Remove(item),
                nameof(DrawingDocument.Parameters));
            Document.CommandContext.Execute(command);
            Document.Context?.SendMessage(new DrawingPrimitiveChangedMessage(this));
        }
    }
}
