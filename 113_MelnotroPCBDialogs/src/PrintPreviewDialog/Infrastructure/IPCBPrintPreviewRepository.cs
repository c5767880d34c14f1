/*
 * Declares the print preview data layer: preset page sets, edits to the page list, display flags
 * for each page, print modes for each kind of primitive on each layer, layer colors, and global
 * keepout, net color, designator and font substitution options as getter and setter pairs. Pages
 * are addressed by an int index, layers within a page by a second int index, and board layers by a
 * uint id, so callers hold both kinds of key.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure
{
    public interface IPCBPrintPreviewRepository
    {
        /// <summary>
        /// Takes one of the seven PageSetType values and returns nothing.
        /// </summary>
        void CreatePrintPreset(PageSetType printSetType);
        /// <summary>
        /// Colors are keyed by the uint board layer id, not by a page or layer index.
        /// </summary>
        Color GetPageLayerColor(uint layerId);
        void SetPageLayerColor(uint layerId, Color color);
        void ResetAdvancedSettingsToDefault();
        void RetrieveLayerColorsFromPcb();
        void SaveAdvancedSettingsAsDefault();
        /// <summary>
        /// Both arguments are page positions: the current index and the target one.
        /// </summary>
        void MovePage(int idx, int newPosition);
        void AddPage(Page page);
        void RemovePage(int idx);
        void RenamePage(int idx, string name);
        void SetShowSurfaceMount(int idx, bool value);
        void SetShowThroughHole(int idx, bool value);
        void SetShowHoles(int idx, bool value);
        void SetShowDesignViews(int idx, bool value);
        void SetMirrorLayers(int idx, bool value);
        void SetShowPadNumbers(int idx, bool value);
        void SetShowPadNets(int idx, bool value);
        void SetSubstituteFonts(int idx, bool substituteFonts);
        void SetPadNumberFontSize(int pageIdx, int value);
        /// <summary>
        /// The drill span is set by uint layer id but read back by GetLayerDrillFirst and
        /// GetLayerDrillLast as a Layer.
        /// </summary>
        void SetLayerDrillFirst(int pageIdx, int layerIdx, uint drillLayerId);
        void SetLayerDrillLast(int pageIdx, int layerIdx, uint drillLayerId);
        Layer GetLayerDrillFirst(int pageIdx, int layerIdx);
        Layer GetLayerDrillLast(int pageIdx, int layerIdx);
        /// <summary>
        /// This overload adds a layer by uint id and AddLayerClass adds a class by name; both
        /// return an int, while the Page-based AddPageLayer overload further down returns nothing.
        /// </summary>
        int AddPageLayer(int pageIdx, uint layerId);
        int AddLayerClass(int pageIdx, string name);        
        void DeletePageLayer(int pageIdx, int layerIdx);
        void ChangePageLayerPosition(int pageIdx, int layerIdx, int newLayerIdx);
        Layer[] GetBoardLayers();
        Layer[] GetElectricalLayers();
        /// <summary>
        /// Each of these nineteen setters takes a PageLayerPrimitiveState, whose range includes
        /// Undefined beside the four numbered modes.
        /// </summary>
        void SetPageLayerComponentPrimitivesArcs(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerComponentPrimitivesFills(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerComponentPrimitivesPads(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerComponentPrimitivesRegions(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerComponentPrimitivesStrings(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerComponentPrimitivesTracks(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerComponentPrimitivesVias(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreeArcMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreeFillMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreePadMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreeRegionMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreeTextMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreeTrackMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerFreeViaMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);        
        void SetPageLayerCoordinateMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerDesignatorMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerDimensionMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerPolygonMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        void SetPageLayerCommentMode(int pageIdx, int layerIdx, PageLayerPrimitiveState value);
        bool GetPrintKeepoutObjects();
        void SetPrintKeepoutObjects( bool value );
        bool GetUseNetOverrideColor();
        void SetUseNetOverrideColor(bool value);
        bool GetPrintPhysicalDesignators();
        void SetPrintPhysicalDesignators(bool value);
        bool GetEnableFontReplacement();
        void SetEnableFontReplacement(bool value);
        bool GetReplaceDefaultFont();
        void SetReplaceDefaultFont(bool value);
        string GetDefaultFont();
        void SetDefaultFont(string value);
        bool GetReplaceSerifFont();
        void SetReplaceSerifFont(bool value);
        string GetSerifFont();
        void SetSerifFont(string value);
        bool GetReplaceSansSerifFont();
        void SetReplaceSansSerifFont(bool value);
        string GetSansSerifFont();
        void SetSansSerifFont(string value);
        /// <summary>
        /// Keyed by one of the five PageType values.
        /// </summary>
        Page GetDefaultPage(PageType pageType);
        Page[] GetPages();
        void ShowDrillSymbolsDialog();
        /// <summary>
        /// Names the layer to replace by its PageLayer object rather than by a layer index, and
        /// reports the outcome as a bool.
        /// </summary>
        bool ReplacePrintoutLayer(int pageIdx, PageLayer pageLayer, uint newLayerid);
        bool IsDefaultPageSettings(Page model);                
        /// <summary>
        /// These four queries and GetLayerPairs each take a Page model rather than a page index.
        /// </summary>
        IEnumerable<PageLayer> GetSignalAndPlaneLayers(Page model);
        IEnumerable<PageLayer> GetMechanicalLayers(Page model);
        IEnumerable<PageLayer> GetLayerClasses(Page model);
        IEnumerable<PageLayer> GetOtherLayers(Page model);
        bool ShowSeparateLayerGroups();
        /// <summary>
        /// Returns an IList, so unlike the other group queries the result type permits adds and
        /// removes.
        /// </summary>
        IList<PageLayerGroup> GetLayerPairs(Page model);
        void AddPageLayer(Page page, int pageIndex, PageLayer layer, bool isClass);
        /// <summary>
        /// Class names come back as strings, the same type AddLayerClass takes.
        /// </summary>
        string[] GetBoardClasses();
    }
}
