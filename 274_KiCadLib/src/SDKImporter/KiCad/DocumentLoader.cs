/*
 * Common base for loaders that read a source file into a Document, log into that document's
 * report, and map text or numeric tokens onto enum values through attributes on the enum members.
 * As a loader walks its source it advances LastProcessedTag against MaxTag, and each advance
 * raises OnProgress with both counters. A subscriber may set Cancel, after which NeedToCancel
 * stays true for the rest of the load.
 */
using System.Globalization;
using KiCadLib;
using KiCadLib.PCB;
using SDKImporter.Common;

namespace SDKImporter.KiCad;

abstract class DocumentLoader
{
    /// <summary>
    /// Culture-independent number format whose currency decimal separator is '.', so parsing with
    /// currency styles does not depend on the machine's locale.
    /// </summary>
    protected static readonly NumberFormatInfo Format = new()
    {
        CurrencyDecimalSeparator = "."
    };
        
    private bool needToCancel;

    public abstract bool LoadFromFile();

    public bool NameInEnumValueNames(string name, Enum e)
    {
        // A name matches when it equals either of the two names attached to the enum member
        // through NameAttribute, compared with Utils.SameText.
        return Utils.SameText(name, SDKImporter.Common.NameAttribute.GetName(e)) ||
               Utils.SameText(name, SDKImporter.Common.NameAttribute.GetName2(e));
    }

    protected T EnumValueByName<T>(string name, T defaultValue, string? errorText)
    {
        // Members are tried in Enum.GetValues order and the first match wins. When nothing
        // matches, the caller's defaultValue is returned, such as UNKNOWN in the StrTo helpers
        // below.
        foreach (object value in Enum.GetValues(typeof(T)))
        {
            if (NameInEnumValueNames(name, (Enum)value))
            {
                return (T)value;
            }
        }

        return defaultValue;
    }

    public bool IdInEnumValueNames(int id, Enum e)
    {
        // Numeric counterpart of the name lookup: compares the id with the one attached to the
        // member by IdAttribute.
        return id == SDKImporter.Common.IdAttribute.GetId(e);
    }

    protected T EnumValueById<T>(int id, T defaultValue, string? errorText)
    {
        foreach (object value in Enum.GetValues(typeof(T)))
        {
            if (IdInEnumValueNames(id, (Enum)value))
            {
                return (T)value;
            }
        }

        return defaultValue;
    }

    public NonConductiveLayerType StrToNonConductiveLayerType(string str)
    {
        return EnumValueByName(str, NonConductiveLayerType.UNKNOWN,
            "Unknown NonConductiveLayerType");
    }

    public ConductiveLayerType NumberToConductiveLayerType(int id)
    {
        return EnumValueById(id, ConductiveLayerType.UNKNOWN,
            "Unknown ConductiveLayerType");
    }

    public LayerOwner StrToLayerOwner(string str)
    {
        return EnumValueByName(str, LayerOwner.UNKNOWN,
            "Unknown LayerOwner");
    }
        
    public ArcDirection StrToArcDirection(string str)
    {
        return EnumValueByName(str, ArcDirection.UNKNOWN,
            "Unknown ArcDirection");
    }

    public TextJustify StrToTextJustify(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, TextJustify.UNKNOWN,
            exceptionIfUnknown ? "Unknown TextJustify" : null);
    }

    public TextFlip StrToTextFlip(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, TextFlip.UNKNOWN,
            exceptionIfUnknown ? "Unknown TextFlip" : null);
    }
        
    public TextItalic StrToTextItalic(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, TextItalic.UNKNOWN,
            exceptionIfUnknown ? "Unknown TextItalic" : null);
    }
        
    public FootprintPadstackType StrToFootprintPadstackType(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, FootprintPadstackType.UNKNOWN,
            exceptionIfUnknown ? "Unknown PadstackType" : null);
    }
        
    public FootprintPadstackShape StrToFootprintPadstackShape(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, FootprintPadstackShape.UNKNOWN,
            exceptionIfUnknown ? "Unknown PadstackShape" : null);
    }
        
    public ZoneConnectPadsMode StrToZoneConnectPadsMode(string str, bool exceptionIfUnknown = true)
    {
        // Unlike the other helpers, an unrecognised mode falls back to THERMAL rather than an
        // UNKNOWN member.
        return EnumValueByName(str, ZoneConnectPadsMode.THERMAL,
            exceptionIfUnknown ? "Unknown Zone Connect Pads Mode" : null);
    }

    public ZoneHatchMode StrToZoneHatchMode(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, ZoneHatchMode.UNKNOWN,
            exceptionIfUnknown ? "Unknown Zone Hatch Mode" : null);
    }

    public ZoneSmoothingMode StrToZoneSmoothingMode(string str, bool exceptionIfUnknown = true)
    {
        return EnumValueByName(str, ZoneSmoothingMode.UNKNOWN,
            exceptionIfUnknown ? "Unknown Zone Smoothing Mode" : null);
    }

    protected DocumentLoader(Document document)
    {
        Document = document;
        // Opens a log section for this source file in the document's report before any loading
        // messages are written.
        Document.AddLogSection($"Analyze Document from - {Document.SrcFileName}");
            
        LastProcessedTag = 0;
        MaxTag = 0;
    }

    public Document Document { get; private set; }

    protected void LogError(string message)
    {
        Document.LogError(message);
    }
        
    protected void LogWarning(string message)
    {
        Document.LogWarning(message);
    }
        
    protected void LogUnknownChild(EDIF.EDIFNode? child, EDIF.EDIFNode node)
    {
        LogWarning($"Unknown child {child} of {node}.");
    }
        
    protected void LogEvent(string message)
    {
        Document.LogEvent(message);
    }

    public event ProgressDelegate? OnProgress;

    protected int LastProcessedTag { get; set; }
    protected int MaxTag { get; set; }
        
    protected bool NeedToCancel 
        => needToCancel; 

    protected void DoProgress()
    {
        if (OnProgress != null)
        {
            ProgressEventArgs args = new ProgressEventArgs(MaxTag, LastProcessedTag);
            OnProgress.Invoke(this, args);
            // Cancellation is sticky: once any subscriber sets Cancel, later events cannot clear
            // needToCancel.
            needToCancel = needToCancel || args.Cancel;
        }
    }

    protected void ProcessedTag(int tag)
    {
        // Only a tag beyond the last processed one advances the counter and raises OnProgress, so
        // revisiting earlier tags reports nothing.
        if (LastProcessedTag < tag)
        {
            LastProcessedTag = tag;
            DoProgress();
        }
    }
}
