/*
 * Holds the variant display options for schematic (SCH) and PCB as public fields, starting from
 * the defaults set in the constructor. ImportFromOptions and ExportToOptions map each field to a
 * key in the "Workspace Preferences" section. Both font groups live inside two
 * VariantFontProperties objects. The DM_ getters implement IVariantOption and the Set methods
 * implement IVariantOptionSetter. CopyFrom pulls every value through another IVariantOption's
 * getters. When the target is the workspace's own variant option, CopyFrom also passes it to
 * Core.DMObjectHelper.UpdateVariantOptions. DM_SaveOptions uses that path to push an edited copy
 * into the workspace.
 */
using System;

using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_Workspace;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.Preferences;

public class VariantOption : IVariantOption, IVariantOptionSetter
{
    /// <summary>
    /// Exported as text through RT_Workspace.Consts.cVariantGraphicsStrings, but parsed back only
    /// from "Red Cross" or "Gray Box".
    /// </summary>
    public TVariantGraphics PCBGraphics;
    /// <summary>
    /// Colors are held as uint but written and read as int, so values above int.MaxValue are stored
    /// as negative numbers and restored by the cast back.
    /// </summary>
    public uint PCBGraphicsColor;
    public bool PCBShowComponent;
    public bool PCBStrikeThroughDesignator;
    public string PCBText;
    public uint PCBTextColor;
    /// <summary>
    /// Stored in coordinate units of 10000 per mil, and saved and loaded without conversion; the
    /// default 60 mils becomes 600000.
    /// </summary>
    public int PCBTextHeight;
    public string PCBTextStrokeFontName;
    /// <summary>
    /// Also in coordinate units; the default of 10 mils becomes 100000.
    /// </summary>
    public int PCBTextStrokeWidth;
    public bool PCBTextTTBold;
    public string PCBTextTTFontName;
    public bool PCBTextTTInverted;
    public int PCBTextTTInvertedBorder;
    public bool PCBTextTTItalic;
    public bool PCBTextUseTTFont;
    public bool PCBUseGraphics;
    public bool PCBUseText;
    public TVariantGraphics SCHGraphics;
    /// <summary>
    /// A separate font object from SCHTextFont; by default it differs by being bold and italic and
    /// by having its own color.
    /// </summary>
    public VariantFontProperties SCHParamFont;
    public bool SCHParamModifyText;
    /// <summary>
    /// Saved and loaded under the key "Varient_SCHParamSuffix"; import and export must keep the
    /// same spelling or stored suffixes stop loading.
    /// </summary>
    public string SCHParamSuffix;
    public string SCHText;
    public VariantFontProperties SCHTextFont;
    public bool SCHUseGraphics;
    public bool SCHUseText;

    /// <summary>
    /// Setting defaults first matters because ImportFromOptions uses the current field values as
    /// fallbacks for missing keys.
    /// </summary>
    public VariantOption()
    {
        SetState_Default();
    }

    /// <summary>
    /// Comparison ignores case; any other text, including the empty string that ImportFromOptions
    /// uses for a missing key, returns defaultValue, so the field keeps its current value.
    /// </summary>
    private static TVariantGraphics GetVariantGraphicsFromString(string value, TVariantGraphics defaultValue)
    {
        if (string.Equals(value, "Red Cross", StringComparison.OrdinalIgnoreCase))
        {
            return TVariantGraphics.eVariantGraphics_Cross;
        }
        if (string.Equals(value, "Gray Box", StringComparison.OrdinalIgnoreCase))
        {
            return TVariantGraphics.eVariantGraphics_MeshBox;
        }
        return defaultValue;
    }

    /// <summary>
    /// Assigns new font objects before setting the parameter font's bold, italic and color, so font
    /// values set earlier are discarded, not merged.
    /// </summary>
    public void SetState_Default()
    {
        SCHUseGraphics = true;
        SCHGraphics = TVariantGraphics.eVariantGraphics_Cross;
        SCHUseText = false;
        SCHText = string.Empty;
        SCHTextFont = new VariantFontProperties();
        SCHParamModifyText = true;
        SCHParamSuffix = string.Empty;
        SCHParamFont = new VariantFontProperties();
        SCHParamFont.Bold = true;
        SCHParamFont.Italic = true;
        SCHParamFont.Color = 32768;
        PCBShowComponent = false;
        PCBStrikeThroughDesignator = true;
        PCBUseGraphics = true;
        PCBGraphics = TVariantGraphics.eVariantGraphics_Cross;
        PCBGraphicsColor = 65280;
        PCBUseText = false;
        PCBText = string.Empty;
        PCBTextColor = 65280;
        // MilsToCoord(60.0) computes Math.Round(600000.0), so the default height is 600000
        // coordinate units.
        PCBTextHeight = MilsToCoord(60.0);
        PCBTextUseTTFont = false;
        PCBTextStrokeFontName = "Default";
        PCBTextStrokeWidth = MilsToCoord(10.0);
        PCBTextTTFontName = "Times New Roman";
        PCBTextTTBold = false;
        PCBTextTTItalic = false;
        PCBTextTTInverted = false;
        PCBTextTTInvertedBorder = 0;
    }

    /// <summary>
    /// Multiplies mils by 10000 and rounds to the nearest whole number; the result is cast to long
    /// and then to int, e.g. 10.0 gives 100000.
    /// </summary>
    private int MilsToCoord(double m)
    {
        return (int)(long)Math.Round(m * 10000.0);
    }

    /// <summary>
    /// Each read passes the current field as its default, so keys absent from the reader leave
    /// fields unchanged; call on a defaulted or already-populated instance.
    /// </summary>
    public void ImportFromOptions(IOptionsReader reader)
    {
        SCHUseGraphics = reader.ReadBoolean("Workspace Preferences", "Variant_SCHUseGraphics", SCHUseGraphics);
        // The graphics key is read with an empty default, so a missing key falls through
        // GetVariantGraphicsFromString and keeps the existing SCHGraphics.
        SCHGraphics = GetVariantGraphicsFromString(reader.ReadString("Workspace Preferences", "Variant_SCHGraphics", string.Empty), SCHGraphics);
        SCHUseText = reader.ReadBoolean("Workspace Preferences", "Variant_SCHUseText", SCHUseText);
        SCHText = reader.ReadString("Workspace Preferences", "Variant_SCHText", SCHText);
        SCHTextFont.FontName = reader.ReadString("Workspace Preferences", "Variant_SCHTextFontName", SCHTextFont.FontName);
        SCHTextFont.Size = reader.ReadInteger("Workspace Preferences", "Variant_SCHTextSize", SCHTextFont.Size);
        SCHTextFont.Italic = reader.ReadBoolean("Workspace Preferences", "Variant_SCHTextItalic", SCHTextFont.Italic);
        SCHTextFont.Bold = reader.ReadBoolean("Workspace Preferences", "Variant_SCHTextBold", SCHTextFont.Bold);
        SCHTextFont.Underline = reader.ReadBoolean("Workspace Preferences", "Variant_SCHTextUnderline", SCHTextFont.Underline);
        SCHTextFont.StrikeOut = reader.ReadBoolean("Workspace Preferences", "Variant_SCHTextStrikeOut", SCHTextFont.StrikeOut);
        // The uint color goes through int to match the integer reader API, and back to uint
        // afterwards.
        SCHTextFont.Color = (uint)reader.ReadInteger("Workspace Preferences", "Variant_SCHTextColor", (int)SCHTextFont.Color);
        SCHParamModifyText = reader.ReadBoolean("Workspace Preferences", "Variant_SCHParamModifyText", SCHParamModifyText);
        SCHParamSuffix = reader.ReadString("Workspace Preferences", "Varient_SCHParamSuffix", SCHParamSuffix);
        SCHParamFont.FontName = reader.ReadString("Workspace Preferences", "Variant_SCHParamFontName", SCHParamFont.FontName);
        SCHParamFont.Size = reader.ReadInteger("Workspace Preferences", "Variant_SCHParamSize", SCHParamFont.Size);
        SCHParamFont.Italic = reader.ReadBoolean("Workspace Preferences", "Variant_SCHParamItalic", SCHParamFont.Italic);
        SCHParamFont.Bold = reader.ReadBoolean("Workspace Preferences", "Variant_SCHParamBold", SCHParamFont.Bold);
        SCHParamFont.Underline = reader.ReadBoolean("Workspace Preferences", "Variant_SCHParamUnderline", SCHParamFont.Underline);
        SCHParamFont.StrikeOut = reader.ReadBoolean("Workspace Preferences", "Variant_SCHParamStrikeOut", SCHParamFont.StrikeOut);
        SCHParamFont.Color = (uint)reader.ReadInteger("Workspace Preferences", "Variant_SCHParamColor", (int)SCHParamFont.Color);
        PCBShowComponent = reader.ReadBoolean("Workspace Preferences", "Variant_PCBShowComponent", PCBShowComponent);
        PCBStrikeThroughDesignator = reader.ReadBoolean("Workspace Preferences", "Variant_PCBStrikeThroughDesignator", PCBStrikeThroughDesignator);
        PCBUseGraphics = reader.ReadBoolean("Workspace Preferences", "Variant_PCBUseGraphics", PCBUseGraphics);
        PCBGraphics = GetVariantGraphicsFromString(reader.ReadString("Workspace Preferences", "Variant_PCBGraphics", string.Empty), PCBGraphics);
        PCBGraphicsColor = (uint)reader.ReadInteger("Workspace Preferences", "Variant_PCBGraphicsColor", (int)PCBGraphicsColor);
        PCBUseText = reader.ReadBoolean("Workspace Preferences", "Variant_PCBUseText", PCBUseText);
        PCBText = reader.ReadString("Workspace Preferences", "Variant_PCBText", PCBText);
        PCBTextColor = (uint)reader.ReadInteger("Workspace Preferences", "Variant_PCBTextColor", (int)PCBTextColor);
        // Read as a raw integer in coordinate units; no MilsToCoord conversion is applied on load.
        PCBTextHeight = reader.ReadInteger("Workspace Preferences", "Variant_PCBTextHeight", PCBTextHeight);
        PCBTextUseTTFont = reader.ReadBoolean("Workspace Preferences", "Variant_PCBTextUseTTFont", PCBTextUseTTFont);
        PCBTextStrokeFontName = reader.ReadString("Workspace Preferences", "Variant_PCBTextStrokeFontName", PCBTextStrokeFontName);
        PCBTextStrokeWidth = reader.ReadInteger("Workspace Preferences", "Variant_PCBTextStrokeWidth", PCBTextStrokeWidth);
        PCBTextTTFontName = reader.ReadString("Workspace Preferences", "Variant_PCBTextTTFontName", PCBTextTTFontName);
        PCBTextTTBold = reader.ReadBoolean("Workspace Preferences", "Variant_PCBTextTTBold", PCBTextTTBold);
        PCBTextTTItalic = reader.ReadBoolean("Workspace Preferences", "Variant_PCBTextTTItalic", PCBTextTTItalic);
        PCBTextTTInverted = reader.ReadBoolean("Workspace Preferences", "Variant_PCBTextTTInverted", PCBTextTTInverted);
        PCBTextTTInvertedBorder = reader.ReadInteger("Workspace Preferences", "Variant_PCBTextTTInvertedBorder", PCBTextTTInvertedBorder);
    }

    /// <summary>
    /// Writes each field under the same key that ImportFromOptions reads, in the same order, so a
    /// reader over this output restores the state.
    /// </summary>
    public void ExportToOptions(IOptionsWriter writer)
    {
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHUseGraphics", SCHUseGraphics);
        // Export writes RT_Workspace.Consts.cVariantGraphicsStrings[SCHGraphics], but import recognises only
        // "Red Cross" and "Gray Box". A graphics value round-trips only if its string there equals
        // one of those.
        writer.WriteString("Workspace Preferences", "Variant_SCHGraphics", RT_Workspace.Consts.cVariantGraphicsStrings[SCHGraphics]);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHUseText", SCHUseText);
        writer.WriteString("Workspace Preferences", "Variant_SCHText", SCHText);
        writer.WriteString("Workspace Preferences", "Variant_SCHTextFontName", SCHTextFont.FontName);
        writer.WriteInteger("Workspace Preferences", "Variant_SCHTextSize", SCHTextFont.Size);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHTextItalic", SCHTextFont.Italic);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHTextBold", SCHTextFont.Bold);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHTextUnderline", SCHTextFont.Underline);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHTextStrikeOut", SCHTextFont.StrikeOut);
        // Writes the color's bits as an int; ImportFromOptions casts back to uint, so the value
        // round-trips.
        writer.WriteInteger("Workspace Preferences", "Variant_SCHTextColor", (int)SCHTextFont.Color);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHParamModifyText", SCHParamModifyText);
        writer.WriteString("Workspace Preferences", "Varient_SCHParamSuffix", SCHParamSuffix);
        writer.WriteString("Workspace Preferences", "Variant_SCHParamFontName", SCHParamFont.FontName);
        writer.WriteInteger("Workspace Preferences", "Variant_SCHParamSize", SCHParamFont.Size);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHParamItalic", SCHParamFont.Italic);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHParamBold", SCHParamFont.Bold);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHParamUnderline", SCHParamFont.Underline);
        writer.WriteBoolean("Workspace Preferences", "Variant_SCHParamStrikeOut", SCHParamFont.StrikeOut);
        writer.WriteInteger("Workspace Preferences", "Variant_SCHParamColor", (int)SCHParamFont.Color);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBShowComponent", PCBShowComponent);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBStrikeThroughDesignator", PCBStrikeThroughDesignator);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBUseGraphics", PCBUseGraphics);
        // Same string lookup as the schematic graphics, with the same two-string import limit
        // noted above the SCHGraphics write.
        writer.WriteString("Workspace Preferences", "Variant_PCBGraphics", RT_Workspace.Consts.cVariantGraphicsStrings[PCBGraphics]);
        writer.WriteInteger("Workspace Preferences", "Variant_PCBGraphicsColor", (int)PCBGraphicsColor);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBUseText", PCBUseText);
        writer.WriteString("Workspace Preferences", "Variant_PCBText", PCBText);
        writer.WriteInteger("Workspace Preferences", "Variant_PCBTextColor", (int)PCBTextColor);
        // Written in coordinate units, matching how ImportFromOptions reads it.
        writer.WriteInteger("Workspace Preferences", "Variant_PCBTextHeight", PCBTextHeight);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBTextUseTTFont", PCBTextUseTTFont);
        writer.WriteString("Workspace Preferences", "Variant_PCBTextStrokeFontName", PCBTextStrokeFontName);
        writer.WriteInteger("Workspace Preferences", "Variant_PCBTextStrokeWidth", PCBTextStrokeWidth);
        writer.WriteString("Workspace Preferences", "Variant_PCBTextTTFontName", PCBTextTTFontName);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBTextTTBold", PCBTextTTBold);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBTextTTItalic", PCBTextTTItalic);
        writer.WriteBoolean("Workspace Preferences", "Variant_PCBTextTTInverted", PCBTextTTInverted);
        writer.WriteInteger("Workspace Preferences", "Variant_PCBTextTTInvertedBorder", PCBTextTTInvertedBorder);
    }

    /// <summary>
    /// The DM_ getters return the stored fields as-is; the SCH font getters further down read
    /// members of the two font objects.
    /// </summary>
    public TVariantGraphics DM_PCBGraphics()
    {
        return PCBGraphics;
    }

    public uint DM_PCBGraphicsColor()
    {
        return PCBGraphicsColor;
    }

    public bool DM_PCBShowComponent()
    {
        return PCBShowComponent;
    }

    public bool DM_PCBStrikeThroughDesignator()
    {
        return PCBStrikeThroughDesignator;
    }

    public string DM_PCBText()
    {
        return PCBText;
    }

    public uint DM_PCBTextColor()
    {
        return PCBTextColor;
    }

    public int DM_PCBTextHeight()
    {
        return PCBTextHeight;
    }

    public string DM_PCBTextStrokeFontName()
    {
        return PCBTextStrokeFontName;
    }

    public int DM_PCBTextStrokeWidth()
    {
        return PCBTextStrokeWidth;
    }

    public bool DM_PCBTextTTBold()
    {
        return PCBTextTTBold;
    }

    public string DM_PCBTextTTFontName()
    {
        return PCBTextTTFontName;
    }

    public bool DM_PCBTextTTInverted()
    {
        return PCBTextTTInverted;
    }

    public int DM_PCBTextTTInvertedBorder()
    {
        return PCBTextTTInvertedBorder;
    }

    public bool DM_PCBTextTTItalic()
    {
        return PCBTextTTItalic;
    }

    public bool DM_PCBTextUseTTFont()
    {
        return PCBTextUseTTFont;
    }

    public bool DM_PCBUseGraphics()
    {
        return PCBUseGraphics;
    }

    public bool DM_PCBUseText()
    {
        return PCBUseText;
    }

    /// <summary>
    /// Copies this instance into the workspace's variant option; CopyFrom on that object then
    /// detects it is the workspace instance and triggers UpdateVariantOptions.
    /// </summary>
    public void DM_SaveOptions()
    {
        EDP.GlobalVars.EDPWorkspace.DM_Preferences().GetVariantOption().CopyFrom(this);
    }

    public TVariantGraphics DM_SCHGraphics()
    {
        return SCHGraphics;
    }

    /// <summary>
    /// Parameter font getters read from SCHParamFont, and text font getters from SCHTextFont, so
    /// the two groups never share values.
    /// </summary>
    public bool DM_SCHParamBold()
    {
        return SCHParamFont.Bold;
    }

    public uint DM_SCHParamColor()
    {
        return SCHParamFont.Color;
    }

    public string DM_SCHParamFontName()
    {
        return SCHParamFont.FontName;
    }

    public bool DM_SCHParamItalic()
    {
        return SCHParamFont.Italic;
    }

    public bool DM_SCHParamModifyText()
    {
        return SCHParamModifyText;
    }

    public int DM_SCHParamSize()
    {
        return SCHParamFont.Size;
    }

    public bool DM_SCHParamStrikeOut()
    {
        return SCHParamFont.StrikeOut;
    }

    public string DM_SCHParamSuffix()
    {
        return SCHParamSuffix;
    }

    public bool DM_SCHParamUnderline()
    {
        return SCHParamFont.Underline;
    }

    public string DM_SCHText()
    {
        return SCHText;
    }

    public bool DM_SCHTextBold()
    {
        return SCHTextFont.Bold;
    }

    public uint DM_SCHTextColor()
    {
        return SCHTextFont.Color;
    }

    public string DM_SCHTextFontName()
    {
        return SCHTextFont.FontName;
    }

    public bool DM_SCHTextItalic()
    {
        return SCHTextFont.Italic;
    }

    public int DM_SCHTextSize()
    {
        return SCHTextFont.Size;
    }

    public bool DM_SCHTextStrikeOut()
    {
        return SCHTextFont.StrikeOut;
    }

    public bool DM_SCHTextUnderline()
    {
        return SCHTextFont.Underline;
    }

    public bool DM_SCHUseGraphics()
    {
        return SCHUseGraphics;
    }

    public bool DM_SCHUseText()
    {
        return SCHUseText;
    }

    /// <summary>
    /// Reads every value through argSource's getters, not its fields, so any IVariantOption
    /// implementation can be the source.
    /// </summary>
    public void CopyFrom(IVariantOption argSource)
    {
        SCHUseGraphics = argSource.DM_SCHUseGraphics();
        SCHGraphics = argSource.DM_SCHGraphics();
        SCHUseText = argSource.DM_SCHUseText();
        SCHText = argSource.DM_SCHText();
        SCHParamModifyText = argSource.DM_SCHParamModifyText();
        SCHParamSuffix = argSource.DM_SCHParamSuffix();
        PCBShowComponent = argSource.DM_PCBShowComponent();
        PCBStrikeThroughDesignator = argSource.DM_PCBStrikeThroughDesignator();
        PCBUseGraphics = argSource.DM_PCBUseGraphics();
        PCBGraphics = argSource.DM_PCBGraphics();
        PCBGraphicsColor = argSource.DM_PCBGraphicsColor();
        PCBUseText = argSource.DM_PCBUseText();
        PCBText = argSource.DM_PCBText();
        PCBTextColor = argSource.DM_PCBTextColor();
        PCBTextHeight = argSource.DM_PCBTextHeight();
        PCBTextUseTTFont = argSource.DM_PCBTextUseTTFont();
        PCBTextStrokeFontName = argSource.DM_PCBTextStrokeFontName();
        PCBTextStrokeWidth = argSource.DM_PCBTextStrokeWidth();
        PCBTextTTFontName = argSource.DM_PCBTextTTFontName();
        PCBTextTTBold = argSource.DM_PCBTextTTBold();
        PCBTextTTItalic = argSource.DM_PCBTextTTItalic();
        PCBTextTTInverted = argSource.DM_PCBTextTTInverted();
        PCBTextTTInvertedBorder = argSource.DM_PCBTextTTInvertedBorder();
        // Font values are written member by member into the existing font objects instead of
        // replacing the objects.
        SCHTextFont.FontName = argSource.DM_SCHTextFontName();
        SCHTextFont.Size = argSource.DM_SCHTextSize();
        SCHTextFont.Italic = argSource.DM_SCHTextItalic();
        SCHTextFont.Bold = argSource.DM_SCHTextBold();
        SCHTextFont.Underline = argSource.DM_SCHTextUnderline();
        SCHTextFont.StrikeOut = argSource.DM_SCHTextStrikeOut();
        SCHTextFont.Color = argSource.DM_SCHTextColor();
        SCHParamFont.FontName = argSource.DM_SCHParamFontName();
        SCHParamFont.Size = argSource.DM_SCHParamSize();
        SCHParamFont.Italic = argSource.DM_SCHParamItalic();
        SCHParamFont.Bold = argSource.DM_SCHParamBold();
        SCHParamFont.Underline = argSource.DM_SCHParamUnderline();
        SCHParamFont.StrikeOut = argSource.DM_SCHParamStrikeOut();
        SCHParamFont.Color = argSource.DM_SCHParamColor();
        // Reference comparison: the update runs only when this object is the very instance that
        // GetVariantOption returns at this point.
        IVariantOption m = EDP.GlobalVars.EDPWorkspace.DM_Preferences().GetVariantOption();
        if (this == m)
        {
            // Runs after all fields are copied, so the update sees the complete new state.
            Core.DMObjectHelper.UpdateVariantOptions(this);
        }
    }

    /// <summary>
    /// Each setter assigns one field without validation; unlike CopyFrom, none of them calls
    /// UpdateVariantOptions.
    /// </summary>
    public void SetSCHUseGraphics(bool argValue)
    {
        SCHUseGraphics = argValue;
    }

    public void SetSCHGraphics(TVariantGraphics argValue)
    {
        SCHGraphics = argValue;
    }

    public void SetSCHUseText(bool argValue)
    {
        SCHUseText = argValue;
    }

    public void SetSCHText(string argValue)
    {
        SCHText = argValue;
    }

    /// <summary>
    /// Text font setters write into SCHTextFont, while parameter font setters further down write
    /// into SCHParamFont.
    /// </summary>
    public void SetSCHTextFontName(string argValue)
    {
        SCHTextFont.FontName = argValue;
    }

    public void SetSCHTextSize(int argValue)
    {
        SCHTextFont.Size = argValue;
    }

    public void SetSCHTextItalic(bool argValue)
    {
        SCHTextFont.Italic = argValue;
    }

    public void SetSCHTextBold(bool argValue)
    {
        SCHTextFont.Bold = argValue;
    }

    public void SetSCHTextUnderline(bool argValue)
    {
        SCHTextFont.Underline = argValue;
    }

    public void SetSCHTextStrikeOut(bool argValue)
    {
        SCHTextFont.StrikeOut = argValue;
    }

    public void SetSCHTextColor(uint argValue)
    {
        SCHTextFont.Color = argValue;
    }

    public void SetSCHTextFontID(int argValue)
    {
    }

    public void SetPCBShowComponent(bool argValue)
    {
        PCBShowComponent = argValue;
    }

    public void SetPCBStrikeThroughDesignator(bool argValue)
    {
        PCBStrikeThroughDesignator = argValue;
    }

    public void SetPCBUseGraphics(bool argValue)
    {
        PCBUseGraphics = argValue;
    }

    public void SetPCBGraphics(TVariantGraphics argValue)
    {
        PCBGraphics = argValue;
    }

    public void SetPCBGraphicsColor(uint argValue)
    {
        PCBGraphicsColor = argValue;
    }

    public void SetPCBUseText(bool argValue)
    {
        PCBUseText = argValue;
    }

    public void SetPCBText(string argValue)
    {
        PCBText = argValue;
    }

    public void SetPCBTextColor(uint argValue)
    {
        PCBTextColor = argValue;
    }

    /// <summary>
    /// Expects coordinate units (10000 per mil), the unit MilsToCoord produces and that the options
    /// file stores.
    /// </summary>
    public void SetPCBTextHeight(int argValue)
    {
        PCBTextHeight = argValue;
    }

    public void SetPCBTextUseTTFont(bool argValue)
    {
        PCBTextUseTTFont = argValue;
    }

    public void SetPCBTextStrokeFontName(string argValue)
    {
        PCBTextStrokeFontName = argValue;
    }

    public void SetPCBTextStrokeWidth(int argValue)
    {
        PCBTextStrokeWidth = argValue;
    }

    public void SetPCBTextTTFontName(string argValue)
    {
        PCBTextTTFontName = argValue;
    }

    public void SetPCBTextTTBold(bool argValue)
    {
        PCBTextTTBold = argValue;
    }

    public void SetPCBTextTTItalic(bool argValue)
    {
        PCBTextTTItalic = argValue;
    }

    public void SetPCBTextTTInverted(bool argValue)
    {
        PCBTextTTInverted = argValue;
    }

    public void SetPCBTextTTInvertedBorder(int argValue)
    {
        PCBTextTTInvertedBorder = argValue;
    }

    public void SetSCHParamModifyText(bool argValue)
    {
        SCHParamModifyText = argValue;
    }

    public void SetSCHParamSuffix(string argValue)
    {
        SCHParamSuffix = argValue;
    }

    public void SetSCHParamFontID(int argValue)
    {
    }

    /// <summary>
    /// Changes only the parameter font object; SCHTextFont is not affected.
    /// </summary>
    public void SetSCHParamFontName(string argValue)
    {
        SCHParamFont.FontName = argValue;
    }

    public void SetSCHParamSize(int argValue)
    {
        SCHParamFont.Size = argValue;
    }

    public void SetSCHParamItalic(bool argValue)
    {
        SCHParamFont.Italic = argValue;
    }

    public void SetSCHParamBold(bool argValue)
    {
        SCHParamFont.Bold = argValue;
    }

    public void SetSCHParamUnderline(bool argValue)
    {
        SCHParamFont.Underline = argValue;
    }

    public void SetSCHParamStrikeOut(bool argValue)
    {
        SCHParamFont.StrikeOut = argValue;
    }

    public void SetSCHParamColor(uint argValue)
    {
        SCHParamFont.Color = argValue;
    }
}
