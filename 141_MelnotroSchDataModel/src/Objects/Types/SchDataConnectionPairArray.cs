/*
 * Stores a connected/not-connected flag for each unordered pair of codes in
 * WorkspaceConsts.ConnectionCodeSet. It converts the connected pairs to and from a comma-separated
 * list of names such as "PNI_PNB". Every instance starts with the full pair list from InitData,
 * all false. Lookups by code pair go through GetItem, which accepts either order, and Assign
 * rebuilds the list by asking the source for each pair. Text import matches pair names as
 * case-insensitive substrings in either order, and export writes each connected pair once.
 */
using System.Collections.Generic;
using System.Linq;
using RT_SchDataModel;
using RT_Workspace;
using Melnotro.Sch.Base;

namespace Melnotro.Sch.DataModel.Objects.Types
{
    /// <summary>
    /// One entry of the table: Code1 is the code that comes earlier in ConnectionCodeSet, or both
    /// codes are the same.
    /// </summary>
    public class SchDataConnectionPair
    {
        public TConnectionCode Code1 { get; set; }
        public TConnectionCode Code2 { get; set; }
        public bool Connected { get; set; }

        public SchDataConnectionPair(TConnectionCode argCode1, TConnectionCode argCode2, bool argConnected)
        {
            Code1 = argCode1;
            Code2 = argCode2;
            Connected = argConnected;
        }
    }

    public class SchDataConnectionPairArray : ISchDataConnectionPairArray
    {
        readonly List<SchDataConnectionPair> list;

        public SchDataConnectionPairArray()
        {
            list = new List<SchDataConnectionPair>();
            InitData();
        }

        /// <summary>
        /// Rebuilds the list in the same order InitData uses, so argSource must answer GetValue for
        /// every pair in the set. A null argSource throws, after the list has already been cleared.
        /// </summary>
        public void Assign(ISchDataConnectionPairArray argSource)
        {
            list.Clear();

            var codes = WorkspaceConsts.ConnectionCodeSet;
            // The inner loop starts at codesIndex1, so each pair appears once, including each code
            // paired with itself. n codes give n(n+1)/2 entries; for example, 3 codes give 6.
            for (int codesIndex1 = 0; codesIndex1 < codes.Length; codesIndex1++)
                for (int codesIndex2 = codesIndex1; codesIndex2 < codes.Length; codesIndex2++)
                {
                    TConnectionCode code1 = codes[codesIndex1];
                    TConnectionCode code2 = codes[codesIndex2];
                    var newPair = new SchDataConnectionPair(code1, code2, argSource.GetValue(code1, code2));
                    list.Add(newPair);
                }
        }

        public ISchDataConnectionPairArray Replicate()
        {
            var newObject = new SchDataConnectionPairArray();
            newObject.Assign(this);
            return newObject;
        }

        /// <summary>
        /// Compares only the pairs in this list, reading each one from argArray through its own
        /// GetValue; true means every flag matches.
        /// </summary>
        public bool Equals(ISchDataConnectionPairArray argArray)
        {
            if (argArray == null)
                return false;

            foreach (var connectionPair in list)
            {
                if (connectionPair.Connected != argArray.GetValue(connectionPair.Code1, connectionPair.Code2))
                    return false;
            }
            return true;
        }

        public int ConnectedCount()
        {
            return list.Count(item => item.Connected);
        }

        public ISchDataConnectionPairArray CreateNew()
        {
            return new SchDataConnectionPairArray();
        }

        public bool GetValue(TConnectionCode argIndex1, TConnectionCode argIndex2) => GetItem(argIndex1, argIndex2).Connected;

        public void ImportFromString(string argData)
        {
            foreach (var connectionPair in list)
            {
                // Every pair is overwritten, so pairs not named in argData become false.
                // ImportValueFromString below changes only the named pairs.
                connectionPair.Connected = IsConnectionPairInString(connectionPair.Code1, connectionPair.Code2, argData);
            }
        }

        public void SetValue(TConnectionCode argIndex1, TConnectionCode argIndex2, bool argValue)
        {
            GetItem(argIndex1, argIndex2).Connected = argValue;
        }

        public void ImportValueFromString(string argData, bool argValue)
        {
            foreach (var connectionPair in list)
            {
                if (IsConnectionPairInString(connectionPair.Code1, connectionPair.Code2, argData))
                    connectionPair.Connected = argValue;
            }
        }

        public string ExportToString()
        {
            // Each connected pair appears once, written Code1 first, and the pairs are joined with
            // commas; if nothing is connected, the result is an empty string.
            var connectionStrings = list.Where(i => i.Connected).Select(item => GetConnectionPairNameByCode(item.Code1, item.Code2));
            
            return string.Join(",", connectionStrings);
        }

        public void SetValueToAll(bool argValue)
        {
            foreach (var connectionPair in list)
                connectionPair.Connected = argValue;
        }

        private void InitData()
        {
            var codes = WorkspaceConsts.ConnectionCodeSet;
            for (int codesIndex1 = 0; codesIndex1 < codes.Length; codesIndex1++)
                for (int codesIndex2 = codesIndex1; codesIndex2 < codes.Length; codesIndex2++)
                {
                    var connectionForAdd = new SchDataConnectionPair(codes[codesIndex1], codes[codesIndex2], false);
                    list.Add(connectionForAdd);
                }
        }

        /// <summary>
        /// Linear search that matches the codes in either order. A code outside ConnectionCodeSet
        /// throws, so GetValue and SetValue need codes from that set.
        /// </summary>
        private SchDataConnectionPair GetItem(TConnectionCode argIndex1, TConnectionCode argIndex2)
        {
            foreach (SchDataConnectionPair connectionPair in list)
            {
                if (connectionPair.Code1 == argIndex1 && connectionPair.Code2 == argIndex2 ||
                    connectionPair.Code1 == argIndex2 && connectionPair.Code2 == argIndex1)
                    return connectionPair;
            }
            throw new System.Exception("Item not found");
        }

        string GetConnectionNameByCode(TConnectionCode argCode)
        {
            switch (argCode)
            {
                case (TConnectionCode.cIntraPart): return "PNI";
                case (TConnectionCode.cBidirectPart): return "PNB";
                case (TConnectionCode.cOutputPart): return "PNO";
                case (TConnectionCode.cOpenCollectorPart): return "PNC";
                case (TConnectionCode.cPassivePart): return "PNP";
                case (TConnectionCode.cHighZPart): return "PNZ";
                case (TConnectionCode.cOpenEmitterPart): return "PNE";
                case (TConnectionCode.cHiZCMosPowerPart): return "PNR";
                case (TConnectionCode.cIntraPackage): return "PTI";
                case (TConnectionCode.cGeneratePackage): return "PTO";
                case (TConnectionCode.cBidirectPackage): return "PTB";
                case (TConnectionCode.cUnusedPackage): return "PTU";
                case (TConnectionCode.cTriStatePart): return "SEI";
                case (TConnectionCode.cPowerPart): return "SEO";
                case (TConnectionCode.cBidirPartSignal): return "SEB";
                case (TConnectionCode.cUnusedSignal): return "SEU";
                case (TConnectionCode.cUnusedPart): return "UNC";
            }
            // A code with no name here makes export and import throw for any pair that contains
            // it.
            throw new System.Exception("Connection code is unsupported");
        }

        string GetConnectionPairNameByCode(TConnectionCode argCode1, TConnectionCode argCode2)
        {
            return GetConnectionNameByCode(argCode1) + "_" + GetConnectionNameByCode(argCode2);
        }

        bool IsConnectionPairInString(TConnectionCode argCode1, TConnectionCode argCode2, string argData)
        {
            if (argData == null)
                return false;

            string name = GetConnectionPairNameByCode(argCode1, argCode2);
            string altName = GetConnectionPairNameByCode(argCode2, argCode1);

            // This is a substring search with no separator needed around a name. For example, "x
            // pnb_pni y" marks the pair cIntraPart/cBidirectPart, because altName matches when
            // case is ignored.
            return argData.IndexOf(name, System.StringComparison.OrdinalIgnoreCase) != -1 || argData.IndexOf(altName, System.StringComparison.OrdinalIgnoreCase) != -1;
        }

        public override string ToString()
        {
            return ExportToString();
        }
    }
}
