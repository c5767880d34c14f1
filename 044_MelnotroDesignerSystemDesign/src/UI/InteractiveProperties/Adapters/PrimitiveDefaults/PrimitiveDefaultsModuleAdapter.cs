/*
 * Exposes the module defaults in DocumentDefault.Module as a module drawing object for the
 * property UI. Only the border line style, the fill color and the designator and title labels are
 * editable. Everything tied to a concrete module, such as size, parameters, source, revisions,
 * boards, entries and functional blocks, returns zero, empty or default values, and those setters
 * do nothing. The two labels are served by PrimitiveDefaultsLinkedPropertySource instances built
 * once in the constructor over Module.Designator and Module.Title. They share the same options
 * page params, so their edits reach SetModified as well. Border edits go through
 * LineStyleConverter using the module's own preset lists.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Models;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.WPFAdapters;
using RT_ClientServerInterface;
using Rt_SystemDesign;
using System.ComponentModel;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsModuleAdapter : 
        PrimitiveDefaultsAdapter<DocumentDefault>, 
        IModuleDrawingObject
     {
        /// <summary>
        /// Built once per adapter and returned by GetDesignator and GetTitle, so repeated calls
        /// return the same instances.
        /// </summary>
        private PrimitiveDefaultsLinkedPropertySource designatorSource;
        private PrimitiveDefaultsLinkedPropertySource titleSource;

        public PrimitiveDefaultsModuleAdapter(DocumentDefault documentDefault, IDefaultPrimitivesOptionsPageParams optionsPageParams)
            : base(documentDefault, optionsPageParams)
        {
            // DocumentDefaults is already set by the base constructor, so the Module sub-objects
            // can be read here.
            designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.Module.Designator, optionsPageParams);
            titleSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.Module.Title, optionsPageParams);
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.Module;
        }

        public IDrawingDocument? GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return false;
        }

        public ILinkedPropertySource? GetDesignator()
        {
            return designatorSource;
        }

        public void AddParameter(string name, string value)
        {
        }

        public void RemoveParameter(string parameterName)
        {
        }

        public IDrawingObjectParameter[] GetParameters()
        {
            // The parameter, source, revision, board, entry and functional-block members return
            // empty arrays from CollectionHelper instead of null.
            return CollectionHelper.Empty<IDrawingObjectParameter>();
        }

        public ILinkedPropertySource? GetTitle()
        {
            return titleSource;
        }

        public double GetWidth()
        {
            return 0;
        }
 
        public void SetWidth(double width)
        {
        }

        public double GetHeight()
        {
            return 0;
        }
        
        public void SetHeight(double height)
        {
        }

        public string GetRelativeSourcePath()
        {
            return string.Empty;
        }

        public void SelectProject()
        {

        }

        public string[] GetSources()
        {
            return CollectionHelper.Empty<string>();
        }

        public AssemblyRevision[] GetRevisions()
        {
            return CollectionHelper.Empty<AssemblyRevision>();
        }

        /// <summary>
        /// With no real module behind it, the revision is default(AssemblyRevision).
        /// </summary>
        public AssemblyRevision GetRevision()
        {
            return default;
        }

        public string GetSource()
        {
            return string.Empty;
        }

        public string GetProjectName()
        {
            return string.Empty;
        }

        public void SetSource(string value)
        {

        }

        public void SetRevision(AssemblyRevision value)
        {

        }

        public void SetProjectName(string value)
        {

        }

        public string[] GetBoards()
        {
            return CollectionHelper.Empty<string>();
        }

        public string GetBoard()
        {
            return string.Empty;
        }

        public void SetBoard(string value)
        {

        }

        public SourceType GetSourceType()
        {
            // Always reports a local source; SetSourceType ignores its input.
            return SourceType.Local;
        }

        public void SetSourceType(SourceType value)
        {
        }
        
        public LineStyle GetLineStyle()
        {
            // The module border is stored as a line style, so it uses the same converter as the
            // line defaults.
            return LineStyleConverter.ConvertTo(DocumentDefaults.Module.BorderStyle);
        }

        public void SetLineStyle(LineStyle lineStyle)
        {
            DocumentDefaults.Module.BorderStyle = LineStyleConverter.ConvertFrom(lineStyle);
            SetModified();
        }

        public FillStyle GetFillStyle()
        {
            // Only a color is stored for the module fill, so it is wrapped in a temporary drawing
            // FillStyle to give the converter the shape it takes.
            return FillStyleConverter.ConvertTo(new SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle()
            {
                Color = DocumentDefaults.Module.FillStyle
            });
        }

        public void SetFillStyle(FillStyle fillStyle)
        {
            // Only the Color of the converted style is kept; any other fill attribute in the
            // incoming style is dropped.
            var style = FillStyleConverter.ConvertFrom(fillStyle);
            DocumentDefaults.Module.FillStyle = style.Color;
            SetModified();
        }

        public bool CanEditEntries()
        {
            // Reports entries as not editable; the entry, merge and split members do nothing or
            // return false or empty.
            return false;
        }

        public IDrawingObjectEntry[] GetEntries()
        {
            return CollectionHelper.Empty<IDrawingObjectEntry>();
        }

        public void MergeEntries(IDrawingObjectEntry[] entries)
        {

        }

        public void SplitEntry(IDrawingObjectEntry entry)
        {

        }

        public IDrawingObjectFunctionalBlock[] GetFunctionalBlocks()
        {
            return CollectionHelper.Empty<IDrawingObjectFunctionalBlock>();
        }

        public void AddFunctionalBlock()
        {

        }

        public void RemoveFunctionalBlock(IDrawingObjectFunctionalBlock block)
        {

        }

        /// <summary>
        /// The module border keeps its own dash and thickness preset lists, separate from those in
        /// the line defaults.
        /// </summary>
        public LineStyleSettings GetLineStyleSettings()
        {
            return new LineStyleSettings
            {
                DashPatternPresets = DocumentDefaults.Module.BorderLineDashPatterns.Select(LineDashPatternPresetConveter.ConvertTo).ToArray(),
                ThicknessPresets = DocumentDefaults.Module.BorderLineThicknesses.Select(LineThicknessPresetConverter.ConvertTo).ToArray(),
            };
        }

        public bool CanMergeEntries(IDrawingObjectEntry[] entries)
        {
            return false;
        }

        public bool CanSplitEntry(IDrawingObjectEntry entry)
        {
            return false;
        }

        public void AddEntry()
        {

        }

        public void RemoveEntries(IDrawingObjectEntry[] items)
        {
            
        }

        public bool CanSetBoard()
        {
            // Returns true, while SetBoard ignores its input and GetBoard returns an empty string.
            return true;
        }

        public uint GetLineColor()
        {
            return ColorConverter.ConvertTo(DocumentDefaults.Module.BorderStyle.Color);
        }

        public void SetLineColor(uint value)
        {
            // Rebuilds the border style from the current style, the module preset lists and the
            // new color, then stores it and flags the change.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Module.BorderStyle, GetLineStyleSettings(), value);
            DocumentDefaults.Module.BorderStyle = lineStyle;
            SetModified();
        }

        public object GetThicknessPresetId()
        {
            return DocumentDefaults.Module.BorderStyle.ThicknessPresetId;
        }

        public void SetThicknessPresetId(object value)
        {
            // Unboxing to int? accepts null or a boxed int; any other boxed type throws before the
            // border is changed.
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Module.BorderStyle, GetLineStyleSettings(), thicknessPresetId: (int?)value);
            DocumentDefaults.Module.BorderStyle = lineStyle;
            SetModified();
        }

        public object GetDashPatternPresetId()
        {
            return DocumentDefaults.Module.BorderStyle.DashPatternPresetId;
        }

        public void SetDashPatternPresetId(object value)
        {
            var lineStyle = LineStyleConverter.ConvertFrom(DocumentDefaults.Module.BorderStyle, GetLineStyleSettings(), dashPatternPresetId: (int?)value);
            DocumentDefaults.Module.BorderStyle = lineStyle;
            SetModified();
        }

        public LineThicknessPreset[] GetLineThicknessPresets()
        {
            // Returns null here; the border presets for this object come only through
            // GetLineStyleSettings.
            return null;
        }
    }
}
