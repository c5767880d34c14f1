/*
 * A record with a type and named string parameters kept in insertion order, written as
 * "Name=Value|Name=Value" text and read back from it. The constructor sets Record to the type, so
 * it comes first in every written string; LoadFromFile relies on it to recreate the item.
 */
using System.Collections.Generic;
using DXP;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class StructureItem : AbstractObject
    {
        /// <summary>
        /// Fixed at construction; a later change to the Record parameter does not change it.
        /// </summary>
        public string ItemType
        {
            get { return fItemType;} 
        }

        public StructureItem(string aType) : 
            base(null)
        {
            fParams = new Dictionary<string, string>();
            fParamsOrder = new TStringList();
            fItemType = aType;
            AddParameter("Record", aType);
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new StructureItemAdapter(this);
        }

        /// <summary>
        /// A new name is appended to the order. An existing name keeps its position and only its
        /// value is replaced.
        /// </summary>
        public void AddParameter(string aName, string aValue)
        {
            if (!fParams.ContainsKey(aName))
            {
                fParamsOrder.Add(aName);
            }
            fParams[aName] = aValue;
        }

        /// <summary>
        /// A missing name reads as an empty string, so callers cannot tell it apart from an empty
        /// value.
        /// </summary>
        public string ParameterValueByName(string aName)
        {
            string result;
            if (!fParams.TryGetValue(aName, out result))
            {
                result = string.Empty;
            }
            return result;
        }

        public string ParamString
        {
            get
            {
                return GetParamString();
            } 
        }

        /// <summary>
        /// Empty values are written as a single space. Example: Record=SheetSymbol, an empty
        /// Designator and FileName=A give "Record=SheetSymbol|Designator= |FileName=A".
        /// </summary>
        private string GetParamString()
        {
            string paramString = string.Empty;
            for (int i = 0; i < fParamsOrder.Count; i++)
            {
                string paramName = fParamsOrder[i];
                string paramValue = ParameterValueByName(paramName);
                if (!string.IsNullOrEmpty(paramString))
                {
                    paramString += "|";
                }
                paramString = paramString + paramName + "=";
                if (string.IsNullOrEmpty(paramValue))
                {
                    paramString += " ";
                }
                else
                {
                    paramString += paramValue;
                }
            }
            return paramString;
        }

        /// <summary>
        /// Parses aValue with ParameterList and adds each parameter by name, so repeated names
        /// overwrite earlier values while keeping their first position.
        /// </summary>
        public void AddParamString(string aValue)
        {
            ParameterList parameterList = new ParameterList(aValue);
            for (int i = 0; i < parameterList.Count; i++)
            {
                DXP.Parameter parameter = parameterList[i];
                AddParameter(parameter.Name, parameter.Value);
            }
        }

        private string fItemType;

        private Dictionary<string, string> fParams;

        private TStringList fParamsOrder;
    }
}
