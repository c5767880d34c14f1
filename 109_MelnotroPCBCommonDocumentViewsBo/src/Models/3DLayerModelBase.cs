/*
 * Builds the list of 3D layer rows for a board and binds each row's colour, visibility and opacity
 * to the board's 3D graphical configuration or system options. Get3DLayers picks the concrete
 * subclasses: a non-conductive row replaces the core row on printed-electronics boards, and the
 * two paste-mask rows are added only when the paste-mask option is on. Every binding first checks
 * Model.IsInitialized. Before that, getters fall back to the base auto-properties and setters do
 * nothing. Once initialized, colour reads follow IsColorByLayer, colour writes happen only under
 * IsRealisticColors, and each accepted write is followed by a view refresh.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Infra;
using Melnotro.Pcb.Common.Helpers;
using RT_PCB;
using System.Collections.Generic;
using Basic;
using PCB;


namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Models;

/// <summary>
/// Base for one 3D layer row. Its virtual auto-properties are the fallback that overrides return
/// while the configuration model is not initialized. No subclass in this file assigns them, so
/// those fallbacks stay at 0, false and 0f.
/// </summary>
public abstract class ThreeDLayerModelBase
{
    /// <summary>
    /// Display names for the rows. Copper3DLayer.Name chooses between Copper and Conductive at read
    /// time; the other names are passed to the two-argument constructor.
    /// </summary>
    protected const string Copper3DLayerName = "Copper";
    protected const string PrintedCopper3DLayerName = "Conductive";
    protected const string Core3DLayerName = "Core";
    protected const string NonConductive3DLayerName = "Non-Conductive";
    protected const string TopSilk3DLayerName = "Top Silkscreen";
    protected const string BotSilk3DLayerName = "Bottom Silkscreen";
    protected const string TopSolder3DLayerName = "Top Solder Mask";
    protected const string BotSolder3DLayerName = "Bottom Solder Mask";
    protected const string TopPaste3DLayerName = "Top Paste Mask";
    protected const string BotPaste3DLayerName = "Bottom Paste Mask";
    
        
    /// <summary>
    /// Shared configuration model. Subclasses read IsInitialized, IsColorByLayer, IsRealisticColors
    /// and Board from it on every property access.
    /// </summary>
    protected readonly BoardConfigurationModel Model;
    /// <summary>
    /// Set only by the two-argument constructor. The one-argument constructor leaves it null, so a
    /// subclass using that constructor must override Name, as Copper3DLayer does.
    /// </summary>
    private readonly string name;
    
    /// <summary>
        /// 3D layer in the same order as in manager
        /// </summary>
        public static List<ThreeDLayerModelBase> Get3DLayers(BoardConfigurationModel boardModel)
        {
            // The second row is decided per call. A board for which IsPrintedElectronics() is true
            // gets NonConductive3DLayer, any other board gets Core3DLayer, so exactly one of the
            // two appears.
            List<ThreeDLayerModelBase> layers = new List<ThreeDLayerModelBase>
            {
                new Copper3DLayer(boardModel),
                boardModel.Board.IsPrintedElectronics() ? new NonConductive3DLayer(boardModel) : new Core3DLayer(boardModel),
                new TopSilk3DLayer(boardModel),
                new BotSilk3DLayer(boardModel),
                new TopSolder3DLayer(boardModel),
                new BotSolder3DLayer(boardModel)
            };
            // Paste rows go last, so the list holds six entries with the option off and eight with
            // it on, with top paste at index 6 and bottom paste at index 7.
            if (OptionsHelper.IsPastMaskIn3DEnabled())
            {
                layers.Add(new TopPaste3DLayer(boardModel));
                layers.Add(new BotPaste3DLayer(boardModel));
            }
            return layers;
        }
    
    /// <summary>
    /// Used by rows with a fixed label; the stored name is what the base Name returns.
    /// </summary>
    public ThreeDLayerModelBase(BoardConfigurationModel boardModel, string name)
    {
        Model = boardModel;
        this.name = name;
    } 
    
    /// <summary>
    /// Used by rows that compute their label in a Name override.
    /// </summary>
    public ThreeDLayerModelBase(BoardConfigurationModel boardModel)
    {
        Model = boardModel;
    }
    
    /// <summary>
    /// Fallback storage: overrides return base.Color only before initialization.
    /// </summary>
    public virtual uint Color { get; set; }

   
    public virtual bool IsVisible { get; set; }
    
    /// <summary>
    /// Rows may be hidden unless a subclass says otherwise; among these rows only Copper3DLayer
    /// returns false.
    /// </summary>
    public virtual bool CanBeHidden => true;
    
    public virtual float Opacity { get; set; }
    
    public virtual string Name => name;
}

/// <summary>
/// Copper row. Its label depends on the board type, its colour follows the same initialized,
/// by-layer and realistic rules as the other rows, and its visibility and opacity are fixed.
/// </summary>
public class Copper3DLayer : ThreeDLayerModelBase
{
    public Copper3DLayer(BoardConfigurationModel model) : base(model) { }
    
    /// <summary>
    /// Read on every access, so the label follows the board's IsPrintedElectronic value at the time
    /// Name is read, not when the row was built.
    /// </summary>
    public override string Name => Model.Board.IsPrintedElectronic ? PrintedCopper3DLayerName : Copper3DLayerName;

    public override uint Color
    {  
        get 
        {
            // This guard is shared by every binding. Until the model is initialized, no property
            // touches Model.Board: getters return the base fallback and setters return early.
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            // In colour-by-layer mode the copper row reports the system layer colour of
            // eV6_TopLayer; otherwise it reports the stored 3D copper colour.
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors(TV6_Layer.eV6_TopLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DCopperColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            // Writes are accepted only in realistic-colours mode. In any other mode the assignment
            // is dropped without error, and nothing is written or refreshed.
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DCopperColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }
    
    /// <summary>
    /// We can not make copper layer invisible
    /// </summary>
    public override bool IsVisible { get => true; set { } }
    
    /// <summary>
    /// False only here. Together with the ignored IsVisible setter, this means copper visibility
    /// cannot be changed through this model.
    /// </summary>
    public override bool CanBeHidden => false;
    
    /// <summary>
    /// Opacity is always 1
    /// </summary>
    public override float Opacity
    {
        get => 1f; set { }
    }
}

/// <summary>
/// Core row, and also the base of NonConductive3DLayer. Both read and write the same board-core
/// colour, visibility and opacity settings and differ only in label.
/// </summary>
public class Core3DLayer : ThreeDLayerModelBase
{
    public Core3DLayer(BoardConfigurationModel model) : base(model, Core3DLayerName) { }

    /// <summary>
    /// Lets a subclass reuse the core bindings under another label.
    /// </summary>
    public Core3DLayer(BoardConfigurationModel boardModel, string name) : base(boardModel, name) { }

    public override uint Color
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            // In colour-by-layer mode the core row uses the system board-area colour rather than a
            // layer colour.
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_BoardAreaColor() : Model.Board.GraphicalConfiguration3D.GetState_3DBoardCoreColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DBoardCoreColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    /// <summary>
    /// Unlike Color, visibility has no IsRealisticColors check; it is written whenever the model is
    /// initialized.
    /// </summary>
    public override bool IsVisible
    {
       
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_ShowBoardCore();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_ShowBoardCore(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    /// <summary>
    /// Opacity writes do not call RefreshViewAndSetModified. After storing the value they pass
    /// RefreshView to DelayedInvoke.Execute rather than calling it at once; the other rows' opacity
    /// setters do the same.
    /// </summary>
    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DBoardCoreColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DBoardCoreColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }
}

/// <summary>
/// Changes only the label; every binding is inherited from Core3DLayer.
/// </summary>
public class NonConductive3DLayer : Core3DLayer
{
    public NonConductive3DLayer(BoardConfigurationModel model) : base(model, NonConductive3DLayerName) { }
}

/// <summary>
/// Top silkscreen row. The same template repeats for bottom silkscreen, both solder masks and both
/// paste masks, each bound to its own getter/setter pairs and its own layer for colour-by-layer
/// mode.
/// </summary>
public class TopSilk3DLayer : ThreeDLayerModelBase
{


    public TopSilk3DLayer(BoardConfigurationModel model) : base(model, TopSilk3DLayerName) { }

    public override uint Color 
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            // The by-layer colour comes from the V7 layer colour table, keyed by the cached
            // top-overlay layer.
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors_V7(topOverlayLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DTopSilkScreenColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DTopSilkScreenColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    public override bool IsVisible
    {
           
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_ShowTopSilkScreen();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_ShowTopSilkScreen(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DTopSilkScreenColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DTopSilkScreenColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }

    /// <summary>
    /// Static, so the V7_Layer is built once per type rather than on each Color read; the other
    /// mask and silkscreen rows cache their layer the same way.
    /// </summary>
    private static TV7_Layer topOverlayLayer = new V7_Layer(TV6_Layer.eV6_TopOverlay).Data;
}

/// <summary>
/// Bottom silkscreen counterpart of TopSilk3DLayer, keyed by eV6_BottomOverlay.
/// </summary>
public class BotSilk3DLayer : ThreeDLayerModelBase
{


    public BotSilk3DLayer(BoardConfigurationModel model) : base(model, BotSilk3DLayerName) { }

    public override uint Color 
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors_V7(bottomOverlayLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DBotSilkScreenColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DBotSilkScreenColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    public override bool IsVisible
    {
           
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_ShowBotSilkScreen();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_ShowBotSilkScreen(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DBotSilkScreenColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DBotSilkScreenColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }

    private static TV7_Layer bottomOverlayLayer = new V7_Layer(TV6_Layer.eV6_BottomOverlay).Data;
}

/// <summary>
/// Top solder mask row. Its visibility is bound to the PositiveTopSolderMask flag rather than a
/// Show flag, so hiding this row writes false to that flag.
/// </summary>
public class TopSolder3DLayer : ThreeDLayerModelBase
{


    public TopSolder3DLayer(BoardConfigurationModel model) : base(model, TopSolder3DLayerName) { }

    public override uint Color 
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors_V7(topSolderLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DTopSolderMaskColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DTopSolderMaskColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    public override bool IsVisible
    {
           
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_PositiveTopSolderMask();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_PositiveTopSolderMask(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DTopSolderMaskColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DTopSolderMaskColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }

    private static TV7_Layer topSolderLayer = new V7_Layer(TV6_Layer.eV6_TopSolder).Data;
}

/// <summary>
/// Bottom solder mask row; its visibility maps to PositiveBottomSolderMask, mirroring the top row.
/// </summary>
public class BotSolder3DLayer : ThreeDLayerModelBase
{


    public BotSolder3DLayer(BoardConfigurationModel model) : base(model, BotSolder3DLayerName) { }

    public override uint Color 
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors_V7(bottomSolderLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DBotSolderMaskColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DBotSolderMaskColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    public override bool IsVisible
    {
           
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_PositiveBottomSolderMask();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_PositiveBottomSolderMask(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DBotSolderMaskColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DBotSolderMaskColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }

    private static TV7_Layer bottomSolderLayer = new V7_Layer(TV6_Layer.eV6_BottomSolder).Data;
}

/// <summary>
/// Top paste row, created only when Get3DLayers finds the paste-mask option enabled.
/// </summary>
public class TopPaste3DLayer : ThreeDLayerModelBase
{


    public TopPaste3DLayer(BoardConfigurationModel model) : base(model, TopPaste3DLayerName) { }

    public override uint Color
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors_V7(topPasteLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DTopPasteMaskColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DTopPasteMaskColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    public override bool IsVisible
    {
           
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_ShowTopPasteMask();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_ShowTopPasteMask(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DTopPasteMaskColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DTopPasteMaskColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }

    private static TV7_Layer topPasteLayer = new V7_Layer(TV6_Layer.eV6_TopPaste).Data;
}

/// <summary>
/// Bottom paste row, created under the same condition as TopPaste3DLayer and keyed by
/// eV6_BottomPaste.
/// </summary>
public class BotPaste3DLayer : ThreeDLayerModelBase
{


    public BotPaste3DLayer(BoardConfigurationModel model) : base(model, BotPaste3DLayerName) { }

    public override uint Color
    {
        get 
        {
            if (!Model.IsInitialized)
            {
                return base.Color;
            }
            return Model.IsColorByLayer ? Model.Board.SystemOptions.GetState_LayerColors_V7(bottomPasteLayer) : Model.Board.GraphicalConfiguration3D.GetState_3DBotPasteMaskColor();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            if (Model.IsRealisticColors)
            {
                Model.Board.GraphicalConfiguration3D.SetState_3DBotPasteMaskColor(value);
                Model.Board.RefreshViewAndSetModified();
            }
        }
    }

    public override bool IsVisible
    {
           
        get
        {
            if (!Model.IsInitialized)
            {
                return base.IsVisible;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_ShowBotPasteMask();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_ShowBotPasteMask(value);
            Model.Board.RefreshViewAndSetModified();
        }
    }

    public override float Opacity
    {
        get
        {
            if (!Model.IsInitialized)
            {
                return base.Opacity;
            }
            return Model.Board.GraphicalConfiguration3D.GetState_3DBotPasteMaskColorOpacity();
        }
        set
        {
            if (!Model.IsInitialized)
            {
                return;
            }
            Model.Board.GraphicalConfiguration3D.SetState_3DBotPasteMaskColorOpacity(value);
            DelayedInvoke.Execute(Model.Board.RefreshView);
        }
    }

    private static TV7_Layer bottomPasteLayer = new V7_Layer(TV6_Layer.eV6_BottomPaste).Data;
}
