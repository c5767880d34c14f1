/*
 * Lets code that holds either runtime parameter-list interface use a DXP.ParameterList directly,
 * by implementing both interfaces explicitly on top of the base list. Lookups by name go to the
 * base class helpers. Writes go through AddOrReplaceParameter and RemoveParameter. The whole list
 * travels as one string, produced by ToString and read back by SetParameters. Neither interface
 * keeps a modified flag: Get_Modified returns false whatever Set_Modified was given.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace EDP;

public class ParameterList :
    DXP.ParameterList,
    RT_ParameterList.IParameterList,
    RT_ParameterList.IWideParameterList
{
    void RT_ParameterList.IParameterList.BeginFastParamList()
    {
    }

    void RT_ParameterList.IParameterList.Clear()
    {
        Clear();
    }

    void RT_ParameterList.IParameterList.CopyTo(RT_ParameterList.IParameterList argDestination)
    {
        throw new NotImplementedException();
    }

    void RT_ParameterList.IParameterList.CopyToPChar(StringBuilder argP, int argLength)
    {
        throw new NotImplementedException();
    }

    void RT_ParameterList.IParameterList.DoNotUse_AddCR_17()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_AsAnsiString_9()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_AsString_10()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_GetHash_21()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_GetState_Parameter_6()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_ReadFromStream_13()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_SetState_FromString_3()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_SetState_Parameter_4()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_SetState_RemoveParameter_5()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_WriteToStream_14()
    {
    }

    void RT_ParameterList.IParameterList.DoNotUse_Append_12()
    {
    }

    void RT_ParameterList.IParameterList.EndFastParamList()
    {
    }

    bool RT_ParameterList.IParameterList.Get_Modified()
    {
        return false;
    }

    int RT_ParameterList.IParameterList.Length()
    {
        // Counts parameters through the base Count, not characters of the text form.
        return Count;
    }

    void RT_ParameterList.IParameterList.ReadFromIStream(IStream argStream, int argSize)
    {
        throw new NotImplementedException();
    }

    void RT_ParameterList.IParameterList.SetState_FromPChar(IntPtr argP)
    {
        throw new NotImplementedException();
    }

    void RT_ParameterList.IParameterList.Set_Modified(bool argValue)
    {
    }

    void RT_ParameterList.IParameterList.WriteToIStream(IStream argStream, int argSize)
    {
        throw new NotImplementedException();
    }

    string RT_ParameterList.IWideParameterList.AsWideString()
    {
        // Gives the same text that CopyTo sends and that SetState_FromString hands to
        // SetParameters, so this string is the list's exchange format.
        return ToString();
    }

    void RT_ParameterList.IWideParameterList.BeginFastParamList()
    {
    }

    void RT_ParameterList.IWideParameterList.Clear()
    {
        Clear();
    }

    void RT_ParameterList.IWideParameterList.CopyTo(RT_ParameterList.IWideParameterList argDestination)
    {
        // Copies through the interface alone, so the destination can be any implementation. It
        // receives exactly the text ToString produces and parses it with its own
        // SetState_FromString.
        argDestination.SetState_FromString(ToString());
    }

    void RT_ParameterList.IWideParameterList.DoNotUse_GetHash_12()
    {
    }

    void RT_ParameterList.IWideParameterList.EndFastParamList()
    {
    }

    bool RT_ParameterList.IWideParameterList.GetBooleanValue(string argName)
    {
        // Starts at false and ignores the lookup's success flag. A caller gets false both for a
        // stored false and whenever the lookup leaves result untouched.
        var result = false;
        GetParameterValueAsBool(argName, ref result);
        return result;
    }

    bool RT_ParameterList.IWideParameterList.GetBooleanValueDef(string argName, bool argDefault)
    {
        var result = argDefault;
        // The success flag decides, not the value in result. A failed lookup returns argDefault
        // even if it wrote something into result.
        if (GetParameterValueAsBool(argName, ref result))
        {
            return result;
        }

        return argDefault;
    }

    bool RT_ParameterList.IWideParameterList.GetState_Parameter(string argName, out string argValue)
    {
        // A ref argument must be assigned before the call, so argValue starts empty; the lookup's
        // flag tells the caller whether it was found.
        argValue = string.Empty;
        return GetParameterAsString(argName, ref argValue);
    }

    string RT_ParameterList.IWideParameterList.GetStringValue(string argName)
    {
        // Has no fallback, unlike GetStringValueDef: whatever GetParameterValue gives for an
        // unknown name is passed straight back.
        return GetParameterValue(argName);
    }

    string RT_ParameterList.IWideParameterList.GetStringValueDef(string argName, string argDefault)
    {
        var result = argDefault;
        if (GetParameterAsString(argName, ref result))
        {
            return result;
        }

        return argDefault;
    }

    bool RT_ParameterList.IWideParameterList.Get_Modified()
    {
        return false;
    }

    int RT_ParameterList.IWideParameterList.Length()
    {
        return Count;
    }

    bool RT_ParameterList.IWideParameterList.ParameterExists(string argName)
    {
        // A name exists exactly when FindParameter returns a non-null entry.
        return FindParameter(argName) != null;
    }

    void RT_ParameterList.IWideParameterList.SetBooleanValue(string argName, bool argValue)
    {
        // Uses the bool overload, so an existing parameter of that name is replaced rather than
        // duplicated.
        AddOrReplaceParameter(argName, argValue);
    }

    void RT_ParameterList.IWideParameterList.SetState_FromString(string argP)
    {
        SetParameters(argP);
    }

    void RT_ParameterList.IWideParameterList.SetState_Parameter(string argName, string argValue)
    {
        AddOrReplaceParameter(argName, argValue);
    }

    void RT_ParameterList.IWideParameterList.SetState_RemoveParameter(string argName)
    {
        RemoveParameter(argName);
    }

    void RT_ParameterList.IWideParameterList.Set_Modified(bool argValue)
    {
    }
}
