/*
 * Holds every setting used for symbol generation: size, pin length, colours, label, sort order,
 * target library, the naming fields and a list of custom symbol parameters. The constructor
 * applies defaults, some of which depend on the current document's unit system. SetState can then
 * overlay values taken from a parameter string whose keys are the constants below. The interface
 * getters and setters read and write the same public fields, and custom parameters are kept in an
 * ordered list read by index.
 */
using System.Collections.Generic;
using DialogManager.Interfaces;
using DXP;
using EDP;
using EDP.SdkServices;

namespace Melnotro.WorkspaceManager.DataModel;

internal class SymbolOptions : IWSM_SymbolOptions
{
    #region Symbol Generation State Constants

    /// <summary>
    /// These are the key names used in parameter strings. The custom-parameter keys receive a
    /// numeric suffix starting at 1.
    /// </summary>
    public const string CSymbolGeneratorAutoCalculateSymbolWidth = "AutoWidth";
    public const string CSymbolGeneratorAutoCalculateSymbolHeight = "AutoHeight";
    public const string CSymbolGeneratorSymbolWidth = "SymbolWidth";
    public const string CSymbolGeneratorSymbolHeight = "SymbolHeight";
    public const string CSymbolGeneratorPinLength = "PinLength";
    public const string CSymbolGeneratorSortKind = "SortKind";
    public const string CSymbolGeneratorEntity = "Entity";
    public const string CSymbolGeneratorSymbolName = "ComponentName";
    public const string CSymbolGeneratorCoreGraphics = "CoreGraphics";
    public const string CSymbolGeneratorUseColor = "UseColor";
    public const string CSymbolGeneratorUseExistingLibrary = "UseExistingLibrary";
    public const string CSymbolGeneratorReverseIO = "ReverseIO";
    public const string CSymbolGeneratorLabel = "Label";
    public const string CSymbolGeneratorLabelOffset = "LabelOffset";
    public const string CSymbolGeneratorLabelColor = "LabelColor";
    public const string CSymbolGeneratorInnerRectColor = "InnerRectColor";
    public const string CSymbolGeneratorOuterRectColor = "OuterRectColor";
    public const string CSymbolGeneratorParameterName = "SymbolParameterName";
    public const string CSymbolGeneratorParameterValue = "SymbolParameterValue";
    public const string CSymbolGeneratorParameterType = "SymbolParameterType";
    public const string CSymbolGeneratorDescription = "Description";
    public const string CSymbolGeneratorLibraryPath = "LibraryPath";

    /// <summary>
    /// Each array has one entry per unit system, and SetStateDefaults picks from it by casting the
    /// current unit system to an int. The cast therefore has to yield 0 or 1, or indexing throws.
    /// </summary>
    private static readonly int[] CDefaultSOPinLength = new int[] { 1000000, 2952756 };
    private static readonly int[] CDefaultSymbolWidth = new int[] { 20000000, 19685039 };
    private static readonly int[] CDefaultSymbolHeight = new int[] { 10000000, 9842520 };
    #endregion

    #region Public Members

    /// <summary>
    /// This setting is filled by the caller just before generation and is not read from the
    /// parameter string.
    /// </summary>
    public string TopLevelDocument { get; set; }
    public string Entity;
    public string ComponentName;
    public string LibraryPath;
    public string SortKind;
    public string Description;
    public int PinLength;
    public bool CoreGraphics;
    public bool UseColor;
    public int InnerRectColor;
    public int OuterRectColor;
    public string CoreLabel;
    public int LabelOffset;
    public int LabelColor;
    public bool AutoWidth;
    public bool AutoHeight;
    public int SymbolWidth;
    public int SymbolHeight;
    public bool UseExistingLibrary;
    public bool ReverseIO;

    #endregion
    #region Protected Members

    /// <summary>
    /// Custom parameters are kept in the order they were added. SetState rebuilds this list, and
    /// GetParameter reads from it by index.
    /// </summary>
    protected List<SymbolParameter> fParameters;

    #endregion

    /// <summary>
    /// The list is created before defaults are applied, so SetState can run straight away.
    /// </summary>
    public SymbolOptions()
    {
        fParameters = new List<SymbolParameter>();
        SetStateDefaults();
    }

    #region Public API Implementation

    /// <summary>
    /// These accessors map one-to-one onto the public fields, so a change made through either route
    /// is seen by the other.
    /// </summary>
    public bool GetAutoHeight()
    {
        return AutoHeight;
    }

    public bool GetAutoWidth()
    {
        return AutoWidth;
    }

    public int GetPinLength()
    {
        return PinLength;
    }

    public bool GetReverseIO()
    {
        return ReverseIO;
    }

    public string GetSortKind()
    {
        return SortKind;
    }

    public int GetSymbolHeight()
    {
        return SymbolHeight;
    }

    public int GetSymbolWidth()
    {
        return SymbolWidth;
    }

    public void SetAutoHeight(bool argValue)
    {
        AutoHeight = argValue;
    }

    public void SetAutoWidth(bool argValue)
    {
        AutoWidth = argValue;
    }

    public void SetPinLength(int argValue)
    {
        PinLength = argValue;
    }

    public void SetReverseIO(bool argValue)
    {
        ReverseIO = argValue;
    }

    public void SetSortKind(string argValue)
    {
        SortKind = argValue;
    }

    public void SetSymbolHeight(int argValue)
    {
        SymbolHeight = argValue;
    }

    public void SetSymbolWidth(int argValue)
    {
        SymbolWidth = argValue;
    }

    #endregion

    #region Options State Management

    /// <summary>
    /// Description, LabelOffset and LabelColor are not reset here, so they keep their current
    /// values, which are null and 0 on a new instance.
    /// </summary>
    public void SetStateDefaults()
    {
        Entity = string.Empty;
        AutoWidth = true;
        AutoHeight = true;
        // The unit system is queried once for each of the three sizes, and all three values are
        // picked for the document that is current at the time of the call.
        PinLength = CDefaultSOPinLength[(int)EDP.RtSchUtils.GetCurrentDocumentUnitSystem()];
        SymbolWidth = CDefaultSymbolWidth[(int)EDP.RtSchUtils.GetCurrentDocumentUnitSystem()];
        SymbolHeight = CDefaultSymbolHeight[(int)EDP.RtSchUtils.GetCurrentDocumentUnitSystem()];
        LibraryPath = string.Empty;
        CoreGraphics = false;
        UseColor = false;
        UseExistingLibrary = true;
        ReverseIO = false;
        ComponentName = string.Empty;
        CoreLabel = string.Empty;
        InnerRectColor = 0;
        OuterRectColor = 0;
        SortKind = "InputOutput";
    }

    /// <summary>
    /// Overlays the current values with values parsed from the string. Strings are assigned only
    /// when their key is found, so missing keys keep the defaults or any earlier values. The ref
    /// parameter is read but not reassigned.
    /// </summary>
    public void SetState(ref string parameters)
    {
        DXP.ParameterList paramList = new DXP.ParameterList(parameters);

        // Each field is passed by ref, so the library call can write the parsed value straight
        // into it.
        paramList.GetParameterValueAsBool(CSymbolGeneratorAutoCalculateSymbolWidth, ref AutoWidth);
        paramList.GetParameterValueAsBool(CSymbolGeneratorAutoCalculateSymbolHeight, ref AutoHeight);
        paramList.GetParameterValueAsBool(CSymbolGeneratorCoreGraphics, ref CoreGraphics);
        paramList.GetParameterValueAsBool(CSymbolGeneratorUseColor, ref UseColor);
        paramList.GetParameterValueAsBool(CSymbolGeneratorUseExistingLibrary, ref UseExistingLibrary);
        paramList.GetParameterValueAsBool(CSymbolGeneratorReverseIO, ref ReverseIO);
        paramList.GetParameterValueAsInt(CSymbolGeneratorLabelOffset, ref LabelOffset);
        paramList.GetParameterValueAsInt(CSymbolGeneratorLabelColor, ref LabelColor);
        paramList.GetParameterValueAsInt(CSymbolGeneratorSymbolWidth, ref SymbolWidth);
        paramList.GetParameterValueAsInt(CSymbolGeneratorSymbolHeight, ref SymbolHeight);
        paramList.GetParameterValueAsInt(CSymbolGeneratorPinLength, ref PinLength);
        paramList.GetParameterValueAsInt(CSymbolGeneratorInnerRectColor, ref InnerRectColor);
        paramList.GetParameterValueAsInt(CSymbolGeneratorOuterRectColor, ref OuterRectColor);
        // The same local is reused for every string key, but each field is assigned only when its
        // own lookup returns true.
        string parameter = null;
        if (paramList.GetParameterAsString(CSymbolGeneratorEntity, ref parameter))
        {
            Entity = parameter;
        }
        if (paramList.GetParameterAsString(CSymbolGeneratorSymbolName, ref parameter))
        {
            ComponentName = parameter;
        }
        if (paramList.GetParameterAsString(CSymbolGeneratorLibraryPath, ref parameter))
        {
            LibraryPath = parameter;
        }
        if (paramList.GetParameterAsString(CSymbolGeneratorLabel, ref parameter))
        {
            CoreLabel = parameter;
        }
        if (paramList.GetParameterAsString(CSymbolGeneratorDescription, ref parameter))
        {
            Description = parameter;
        }
        if (paramList.GetParameterAsString(CSymbolGeneratorSortKind, ref parameter))
        {
            SortKind = parameter;
        }

        // Any earlier custom parameters are dropped, so the list matches the parameter string
        // exactly.
        fParameters.Clear();
        string parameterName = null;
        string parameterValue = null;
        string parameterType = null;
        int index = 1;
        // Reads the names with suffixes 1, 2, 3 and so on, and stops at the first missing name.
        // For example, with Name1, Name2 and Name4 present, only two parameters are added. Value
        // and type are read for the same index, but their lookup results are not checked.
        while (paramList.GetParameterAsString(CSymbolGeneratorParameterName + index.ToString(), ref parameterName))
        {
            paramList.GetParameterAsString(CSymbolGeneratorParameterValue + index.ToString(), ref parameterValue);
            paramList.GetParameterAsString(CSymbolGeneratorParameterType + index.ToString(), ref parameterType);
            AddParameter(parameterName, parameterValue, parameterType);
            index++;
        }

        paramList = null;
    }

    #endregion

    #region Implement IParameterized

    public int GetParameterCount()
    {
        return fParameters.Count;
    }

    /// <summary>
    /// The index is passed straight to the list, so a value outside 0 to GetParameterCount()-1
    /// throws.
    /// </summary>
    public SymbolParameter GetParameter(int aIndex)
    {
        return fParameters[aIndex];
    }

    #endregion

    #region Custom Parameter Management

    /// <summary>
    /// Empties the list; each slot is set to null before the final Clear.
    /// </summary>
    public void ClearParameters()
    {
        for (int i = 0, lCount = fParameters.Count; i < lCount; i++)
        {
            fParameters[i] = null;
        }

        fParameters.Clear();
    }

    /// <summary>
    /// The parameter is added as given, with no check for duplicate names.
    /// </summary>
    public void AddParameter(string aName, string aValue, string aKind)
    {
        fParameters.Add(new SymbolParameter(aName, aValue, aKind));
    }

    #endregion
}
