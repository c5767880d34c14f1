/*
 * Keeps one process-wide list of named values and converts it to and from text such as "a=1|b=2",
 * where '|' separates entries and '=' splits a name from its value. SetState clears the list and
 * refills it by parsing. The getters then look entries up by name, ignoring case. GetState or
 * GetStateToString write the list back out as text. Every static member works on the same list, so
 * a parse replaces whatever an earlier caller stored.
 */
using System;
using System.Collections.Generic;


namespace IXTEVIO
{
    /// <summary>
    /// One name/value entry. The value is kept as an object and is turned into trimmed text only
    /// when it is read.
    /// </summary>
    public class CParameter
    {
        private string paramName;
        private object paramValue;

        /// <summary>
        /// Trimming the name is optional here. SetStateAddParameter passes false, so names parsed
        /// from state text keep any surrounding spaces.
        /// </summary>
        public CParameter(string argName, object argValue, bool argNeedTrimName)
        {
            this.paramName = argNeedTrimName ? argName.Trim() : argName;
            this.paramValue = argValue;
        }

        public string GetName()
        {
            return this.paramName;
        }

        public void SetName(string argValue)
        {
            this.paramName = argValue.Trim();
        }

        /// <summary>
        /// Calls ToString on the stored object, so the value must not be null. The trim means a
        /// stored " " reads back as an empty string.
        /// </summary>
        public string GetValue()
        {
            return this.paramValue.ToString().Trim();
        }

        public void SetValue(Object argValue)
        {
            this.paramValue = argValue;
        }

    }

    /// <summary>
    /// Static helpers over a single shared list. Creating an instance adds no state of its own.
    /// </summary>
    public class CParameterList
    {
        /// <summary>
        /// Blank or whitespace-only names are dropped. Duplicates are not checked, so a repeated
        /// name adds a second entry that lookups never reach, because they return the first match.
        /// </summary>
        public static void SetStateAddParameter(string argName, object argValue)
        {
            if (argName.Trim() == "")
            {
                return;
            }
            CParameter newParameter = new CParameter(argName, argValue, false);
            parameters.Add(newParameter);
        }

        public static void ClearAllParameters()
        {
            parameters.Clear();
        }

        private static bool GetStateParameter(string argName, out object argValue)
        {
            CParameter lState_param = GetStateParameterByName(argName);
            if (lState_param != null)
            {
                argValue = lState_param.GetValue();
                return true;
            }

            argValue = null;
            return false;
        }

        /// <summary>
        /// Returns false and leaves argValue null when the name is absent; otherwise it gives the
        /// value's text, trimmed.
        /// </summary>
        public static bool GetStateParameterAsString(string argName, out string argValue)
        {
            object value = null;
            argValue = null;
            if (GetStateParameter(argName, out value))
            {
                argValue = value.ToString().Trim();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ushort.Parse throws for text that is not a whole number or that lies outside 0..65535
        /// (for example "70000"). False is returned only when the name is missing.
        /// </summary>
        public static bool GetStateParameterAsWord(string argName, out ushort argValue)
        {
            string text = null;
            argValue = 0;
            if (GetStateParameterAsString(argName, out text))
            {
                argValue = ushort.Parse(text);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans in insertion order. Matching is ordinal and ignores case, so "Pitch" finds
        /// "pitch".
        /// </summary>
        public static CParameter GetStateParameterByName(string argName)
        {
            int index = 0;
            for (index = 0; index < parameters.Count; index++)
            {
                CParameter candidate = parameters[index];
                if ((candidate != null) && (candidate.GetName().Equals(argName, StringComparison.OrdinalIgnoreCase)))
                {
                    return candidate;
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first entry whose name matches and reports whether one was found.
        /// </summary>
        public static bool SetStateRemoveByName(string argName)
        {
            int index = 0;
            CParameter candidate;
            for (index = 0; index < parameters.Count; index++)
            {
                candidate = parameters[index];
                if ((candidate != null) && (candidate.GetName().Equals(argName, StringComparison.OrdinalIgnoreCase)))
                {
                    parameters.RemoveAt(index);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Scans once, switching between reading a name and reading a value. An '=' seen while
        /// reading a name ends the name; any later '=' belongs to the value. A '|' or the last
        /// character ends the value and adds the pair. Trace "a=1|b=2": '=' at 1 gives "a", '|' at
        /// 3 gives "1", '=' at 5 gives "b", and at the last index i is raised to 7 so Substring(6,
        /// 1) keeps "2".
        /// </summary>
        public static void SetState(string argState)
        {
            CParameterList.ClearAllParameters();

            bool bMatchVariableStart = true;
            int iVariableStartPosition = 0;
            string sVariableName = "";
            string sValue;

            char cTmpChar;
            for (int i = 0; i < argState.Length; i++)
            {
                cTmpChar = argState[i];
                // A segment with no '=' is skipped, because the value branch runs only after a
                // name was read. A trailing "x=" whose '=' is the last character also adds
                // nothing, because this branch is tested before the '=' branch.
                if (cTmpChar == '|' || i == argState.Length - 1)
                {
                    if (!bMatchVariableStart)
                    {
                        if (i == argState.Length - 1)
                        {
                            // Without this step the last character of the final value would be cut
                            // off, since no '|' marks its end.
                            i++;
                        }
                        sValue = argState.Substring(iVariableStartPosition, i - iVariableStartPosition);
                        CParameterList.SetStateAddParameter(sVariableName, sValue);
                    }
                    iVariableStartPosition = i + 1;
                    bMatchVariableStart = true;
                }
                else if (cTmpChar == '=')
                {
                    if (bMatchVariableStart)
                    {
                        bMatchVariableStart = false;
                        sVariableName = argState.Substring(iVariableStartPosition, i - iVariableStartPosition);
                        iVariableStartPosition = i + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Joins entries with '|' as name=value. An empty value is written as one space so that '='
        /// is not the last character, which SetState would drop; reading it back trims it to empty.
        /// </summary>
        public static string GetState()
        {
            string result = "";
            for (int index = 0; index < parameters.Count; index++)
            {
                CParameter lValue = parameters[index];
                if (lValue != null)
                {
                    if (index > 0)
                    {
                        result = result + "|";
                    }
                    if (lValue.GetValue() != "")
                    {
                        result = result + lValue.GetName() + "=" + lValue.GetValue();
                    }
                    else
                    {
                        result = result + lValue.GetName() + "= ";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Produces the same text as GetState, built by a different route.
        /// </summary>
        public static string GetStateToString()
        {
            string result = "";
            for (int index = 0; index < parameters.Count; index++)
            {
                CParameter lValue = parameters[index];
                if (lValue != null)
                {
                    string temp = "" + lValue.GetName() + "=";
                    if (index > 0)
                    {
                        temp = "|" + temp;
                    }
                    result += temp;
                    if (lValue.GetValue() != "")
                    {
                        result += lValue.GetValue();
                    }
                    else
                    {
                        result += " ";
                    }
                }
            }
            return result;
        }

        public static void SetStateFromString(string argStr)
        {
            SetState(argStr);
        }

        /// <summary>
        /// Escapes both delimiters so a value can contain them: "a|b=c" becomes "a[]b{}c".
        /// DecodeParameterString maps the pairs back.
        /// </summary>
        public static string EncodeParameterString(string argStr)
        {
            return argStr.Replace("|", "[]").Replace("=", "{}");
        }

        public string DecodeParameterString(string artStr)
        {
            return artStr.Replace("[]", "|").Replace("{}", "=");
        }

        /// <summary>
        /// argStr is only checked for emptiness. The lookup reads the shared list, so SetState must
        /// already have loaded the wanted text.
        /// </summary>
        public static bool GetStateParameter(string argStr, string argName, out string argValue)
        {
            bool bOk = false;
            argValue = "";
            if (argStr == "")
            {
                return bOk;
            }
            CParameter lParam = CParameterList.GetStateParameterByName(argName);
            if (lParam != null)
            {
                argValue = lParam.GetValue();
                bOk = true;
            }
            return bOk;
        }

        /// <summary>
        /// Loads argStr, then updates the first entry named argName or appends a new one. The
        /// result stays in the shared list, where GetState or GetStateToString can read it.
        /// </summary>
        public static void SetStateParameter(string argStr, string argName, string argValue)
        {
            SetStateFromString(argStr);
            CParameter lParam = CParameterList.GetStateParameterByName(argName);
            if (lParam == null)
            {
                CParameterList.SetStateAddParameter(argName, argValue);
            }
            else
            {
                lParam.SetValue(argValue);
            }
            argStr = CParameterList.GetStateToString();
        }

        /// <summary>
        /// Loads argStr and removes the first entry with that name from the shared list.
        /// </summary>
        public static void SetStateRemoveParameter(string argStr, string argName)
        {
            SetStateFromString(argStr);
            CParameterList.SetStateRemoveByName(argName);
            argStr = CParameterList.GetStateToString();
        }

        public CParameterList()
        {
        }

        /// <summary>
        /// The single list that every static member reads and writes. It is only cleared and
        /// refilled, never replaced.
        /// </summary>
        static IList<CParameter> parameters = new List<CParameter>();
    }

}
