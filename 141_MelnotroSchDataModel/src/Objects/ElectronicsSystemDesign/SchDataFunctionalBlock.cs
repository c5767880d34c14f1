/*
 * A rectangle that also carries a name, a linked schematic file name, a text font, a text color
 * and a name alignment. Both strings turn null into empty. The font starts at the default
 * horizontal system font, both on construction and in SetDefault. CopyFieldsTo passes all of these
 * to any target that implements the functional-block interface, after the base copy.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;

[SdkPublic]
public class SchDataFunctionalBlock : SchDataRectangle, ISchDataFunctionalBlock
{
    /// <summary>
    /// Holds an ID into SchDataFontManager, not a font object, so copies share the same font ID.
    /// </summary>
    [SdkHidden]
    public int FontId { get; set; }

    [SdkPublic]
    public uint TextColor { get; set; }

    [SdkPublic]
    public string Name
    {
        get => name;
        set => name = value ?? string.Empty;
    }

    [SdkPublic]
    public string SchematicFileName
    {
        get => schematicFileName;
        set => schematicFileName = value ?? string.Empty;
    }

    [SdkPublic]
    public THorizontalAlign NameHorizontalAlignment { get; set; }

    [SdkPublic]
    public TVerticalAlign NameVerticalAlignment { get; set; }

    /// <summary>
    /// Both fields start empty, so the getters never return null.
    /// </summary>
    private string name = string.Empty;
    private string schematicFileName = string.Empty;

    public SchDataFunctionalBlock(
        ISch_BasicContainer owner,
        TObjectId objectId) : base(owner, objectId)
    {
        FontId = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
    }

    [SdkPublic]
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        if (dataObject is ISchDataFunctionalBlock copyBlock)
        {
            copyBlock.FontId = FontId;
            copyBlock.TextColor = TextColor;
            copyBlock.Name = Name;
            copyBlock.SchematicFileName = SchematicFileName;
            copyBlock.NameHorizontalAlignment = NameHorizontalAlignment;
            copyBlock.NameVerticalAlignment = NameVerticalAlignment;
        }
    }

    [SdkPublic]
    public override void SetDefault(TUnitSystem unit)
    {
        // Base defaults run first, so these colors, the zero line width and the text settings
        // replace whatever the rectangle defaults set.
        base.SetDefault(unit);

        SetAreaColor(0xFFFFFF);
        SetColor(0xDEDEE0);
        SetLineWidth(TSize.eZeroSize);
        FontId = SchDataFontManager.Instance.GetDefaultHorizontalSysFontId();
        TextColor = 0x000000;
        Name = string.Empty;
        SchematicFileName = string.Empty;
        NameHorizontalAlignment = THorizontalAlign.eLeftAlign;
        NameVerticalAlignment = TVerticalAlign.eVerticalAlign_Bottom;
    }

    [SdkPublic]
    public override void MarkFontEntryInFontTable()
    {
        // Flags this block's own font for saving before delegating to the base method.
        SchDataFontManager.Instance.SetSaveFlag(FontId);
        base.MarkFontEntryInFontTable();
    }
}
