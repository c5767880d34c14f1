/*
 * Parses and builds text addresses that point at a vault, an item or an item revision, and
 * resolves them to live vault objects. Setting AsString, as the constructor does, clears the
 * instance, checks the prefix and splits the query into name=value pairs. The four standard names
 * land in the GUID and mode properties, and any other name goes to a case-insensitive dictionary.
 * Reading AsString rebuilds the text from the same state, always with the legacy prefix.
 * TryGetRevision turns the stored GUIDs and RevisionMode into a vault and a revision through
 * RtEdmsUtils.GetVault.
 */
using Melnotro.Dxp.Classes;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace Melnotro.WorkspaceManager.Core
{
    /// <summary>
    /// Implemented using address URI format containing the various combinations of Vault GUID and
    /// Item GUID and/or Item Revision GUID.
    /// </summary>
    public class VaultResourceIdentifier
    {
        public enum TRevisionMode
        {
            /// <summary>
            /// Value = RevisionGUID and / or ItemGUID
            /// if RevisionGUID is not empty - Item Revision is used.
            /// If ItemGUID is not empty - the latest revision of the Item is used.
            /// </summary>
            SpecifiedOrLast,
            /// <summary>
            /// Value = RevisionGUID or ItemGUID.
            /// If ItemGUID is not empty - the latest revision of the Item is used.
            /// If RevisionGUID is not empty the latest revision of the Item that RevisionGUID belongs to is used.
            /// </summary>
            Last
        }

        /// <summary>
        /// These are the first and last members of TRevisionMode; the parsing loop below walks the
        /// same range by naming those members itself.
        /// </summary>
        public const TRevisionMode TRevisionModeFirst = TRevisionMode.SpecifiedOrLast;
        public const TRevisionMode TRevisionModeLast = TRevisionMode.Last;

        /// <summary>
        /// Thrown when AsString is given text without the vault prefix. The format constructor uses
        /// String.Format placeholders such as {0}.
        /// </summary>
        public class EVaultResourceIdentifierError : Exception
        {
            public EVaultResourceIdentifierError()
            {
            }

            public EVaultResourceIdentifierError(String message)
                : base(message)
            {
            }

            public EVaultResourceIdentifierError(String format, params object[] parameters)
                : base(String.Format(format, parameters))
            {
            }
        }

        private const String VaultProtocolPrefix = @"dxp://Vault";
        private const String VaultProtocolPrefixLegacy = @"dxp://VaultExplorer:Navigate_URL";
        private const String URIParamsPrefix = @"?";
        private const char URIParamsDelimiter = '&';

        public const String ParamNameVaultGUID = @"VaultGUID";
        public const String ParamNameItemGUID = @"ItemGUID";
        public const String ParamNameRevisionGUID = @"RevisionGUID";
        public const String ParamNameRevisionMode = @"RevisionMode";

        /// <summary>
        /// Holds parameters other than the four standard ones. Keys match regardless of case, and a
        /// repeated name keeps its last value.
        /// </summary>
        private readonly Dictionary<string, string> parameters = new(StringComparer.OrdinalIgnoreCase);

        public string VaultGUID { get; set; } = string.Empty;

        public string ItemGUID { get; set; } = string.Empty;

        public string RevisionGUID { get; set; } = string.Empty;

        public TRevisionMode RevisionMode { get; set; } = TRevisionMode.SpecifiedOrLast; // default value is sticky to the legacy behavior


        /// <summary>
        /// Throws EVaultResourceIdentifierError if data lacks the vault prefix, since the text goes
        /// straight through the AsString setter.
        /// </summary>
        public VaultResourceIdentifier(string data)
        {
            AsString = data;
        }

        public static bool IsVaultResourceIdentifier(string aValue)
        {
            // The legacy prefix starts with the short one, so both forms pass this check.
            return !string.IsNullOrEmpty(aValue) && aValue.StartsWith(VaultProtocolPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public string AsString
        {
            get { return GetAsString(); }
            set { SetAsString(value); }
        }

        private static bool TryStrToRevisionMode(string aValue, out TRevisionMode aMode)
        {
            aMode = TRevisionMode.SpecifiedOrLast;
            // Compares against each member's name, ignoring case: "last" gives Last, while unknown
            // text returns false and leaves SpecifiedOrLast.
            for (TRevisionMode LMode = TRevisionMode.SpecifiedOrLast; LMode <= TRevisionMode.Last; LMode++)
            {
                if (string.Equals(LMode.ToString(), aValue, StringComparison.OrdinalIgnoreCase))
                {
                    aMode = LMode;
                    return true;
                }
            }
            return false;
        }

        private static TRevisionMode StrToRevisionModeDef(string aValue, TRevisionMode aDefault = TRevisionMode.SpecifiedOrLast)
        {
            TRevisionMode res;
            if (TryStrToRevisionMode(aValue, out res))
            {
                return res;
            }
            else
            {
                return aDefault;
            }
        }

        /// <summary>
        /// Emits the standard values in a fixed order, skipping empty ones and the default mode,
        /// then adds the extra parameters. E.g. VaultGUID=V, RevisionGUID=R and mode Last give
        /// "VaultGUID=V&amp;RevisionGUID=R&amp;RevisionMode=Last". Values are written exactly as
        /// stored.
        /// </summary>
        private string BuildParamString()
        {
            var lParams = new List<String>();

            if (!string.IsNullOrEmpty(VaultGUID))
            {
                lParams.Add(ParamNameVaultGUID + "=" + VaultGUID);
            }
            if (!string.IsNullOrEmpty(ItemGUID))
            {
                lParams.Add(ParamNameItemGUID + "=" + ItemGUID);
            }
            if (!string.IsNullOrEmpty(RevisionGUID))
            {
                lParams.Add(ParamNameRevisionGUID + "=" + RevisionGUID);
            }
            if (RevisionMode != TRevisionMode.SpecifiedOrLast)
            {
                lParams.Add($"{ParamNameRevisionMode}={RevisionMode}");
            }
            lParams.AddRange(parameters.Select(p => p.Key + "=" + p.Value));

            return string.Join(URIParamsDelimiter.ToString(), lParams);
        }


        private string GetAsString()
        {
            var result = VaultProtocolPrefixLegacy;
            var paramString = BuildParamString();
            if (!string.IsNullOrEmpty(paramString))
            {
                result += URIParamsPrefix + paramString;
            }

            return result;

        }

        public void Clear()
        {
            parameters.Clear();
            VaultGUID = string.Empty;
            ItemGUID = string.Empty;
            RevisionGUID = string.Empty;
            // The mode goes back to its default, which is the value BuildParamString leaves out.
            RevisionMode = TRevisionMode.SpecifiedOrLast;
        }

        private bool IsGetStandardParam(string aName, out string aValue)
        {
            if (string.Equals(aName, ParamNameVaultGUID, StringComparison.OrdinalIgnoreCase))
            {
                aValue = VaultGUID;
            }
            else if (string.Equals(aName, ParamNameItemGUID, StringComparison.OrdinalIgnoreCase))
            {
                aValue = ItemGUID;
            }
            else if (string.Equals(aName, ParamNameRevisionGUID, StringComparison.OrdinalIgnoreCase))
            {
                aValue = RevisionGUID;
            }
            else if (string.Equals(aName, ParamNameRevisionMode, StringComparison.OrdinalIgnoreCase))
            {
                // The mode always yields its name, never an empty value.
                aValue = RevisionMode.ToString();
            }
            else
            {
                aValue = string.Empty;
                return false;
            }
            return true;
        }

        private bool IsSetStandardParam(string aName, string aValue)
        {
            if (string.Equals(aName, ParamNameVaultGUID, StringComparison.OrdinalIgnoreCase))
            {
                VaultGUID = aValue;
            }
            else if (string.Equals(aName, ParamNameItemGUID, StringComparison.OrdinalIgnoreCase))
            {
                ItemGUID = aValue;
            }
            else if (string.Equals(aName, ParamNameRevisionGUID, StringComparison.OrdinalIgnoreCase))
            {
                RevisionGUID = aValue;
            }
            else if (string.Equals(aName, ParamNameRevisionMode, StringComparison.OrdinalIgnoreCase))
            {
                // An unknown mode name falls back to SpecifiedOrLast instead of failing.
                RevisionMode = StrToRevisionModeDef(aValue, TRevisionMode.SpecifiedOrLast);
            }
            else
            {
                return false;
            }
            return true;
        }

        private void SetParam(string aName, string aValue)
        {
            // Names and values are trimmed. A blank name drops the pair, while an empty value is
            // still stored.
            string lName = aName.Trim();
            if (string.IsNullOrEmpty(lName))
            {
                return;
            }
            string lValue = aValue.Trim();
            if (IsSetStandardParam(lName, lValue))
            {
                return;
            }
            parameters[lName] = lValue;
        }

        private void ParseParamString(string aValue)
        {
            var lParams = aValue.Split(URIParamsDelimiter);
            foreach (string lParam in lParams)
            {
                // Splits at the first '=', so "A==b" gives name "A" and value "=b"; pieces with no
                // '=' are skipped.
                int lDelimPos = lParam.IndexOf('=');
                if (lDelimPos < 0)
                {
                    continue;
                }
                var lName = lParam.Substring(0, lDelimPos);
                var lValue = lParam.Substring(lDelimPos + 1);
                SetParam(lName, lValue);
            }
        }
        
        private void SetAsString(string aValue)
        {
            if (!IsVaultResourceIdentifier(aValue))
            {
                throw new EVaultResourceIdentifierError("\"" + aValue + "\" is not Vault Resource Identifier");
            }
            // Clearing first means parameters missing from the new text do not survive from
            // earlier state.
            Clear();
            int lPrefixSize;
            // The longer legacy prefix is tested first because it also begins with the short one.
            if (aValue.StartsWith(VaultProtocolPrefixLegacy, StringComparison.OrdinalIgnoreCase))
            {
                lPrefixSize = VaultProtocolPrefixLegacy.Length;
            }
            else if (aValue.StartsWith(VaultProtocolPrefix, StringComparison.OrdinalIgnoreCase))
            {
                lPrefixSize = VaultProtocolPrefix.Length;
            }
            else
            {
                lPrefixSize = 0;
            }
            int lParamsPos = aValue.IndexOf(URIParamsPrefix, lPrefixSize);
            if (lParamsPos == 0)
            {
                return;
            }
            ParseParamString(aValue.Substring(lParamsPos + URIParamsPrefix.Length, aValue.Length - lParamsPos - 1));
        }

        public bool TryGetRevision(out IULB_ItemRevision aRevision, out IEDMS_Vault aVault)
        {
            // Runs the same lookup with the failure message discarded.
            return TryGetRevision(out aRevision, out aVault, out _);
        }

        /// <summary>
        /// Checks only the shape: 36 characters, dashes at positions 8, 13, 18 and 23, and hex
        /// digits in the first eight characters. The other groups are not examined.
        /// </summary>
        static bool IsGUID(string s)
        {
            if (s.Length != 36)
                return false;

            if (s[8]!='-' || s[13]!='-' || s[18]!='-' || s[23]!='-')
                return false;

            return uint.TryParse(s.Substring(0, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _);
        }


        private bool IsGUIDValidAndNotEmpty(string aGUID)
        {
            // Allow malformed GUIDs as they often can successfully access Items/IRs.
            return !string.IsNullOrEmpty(aGUID) && IsGUID(aGUID);
        }

        /// <summary>
        /// Returns false with a message describing the first problem found. aVault stays set once
        /// the vault is found, even when the revision lookup fails afterwards.
        /// </summary>
        public bool TryGetRevision(out IULB_ItemRevision aRevision, out IEDMS_Vault aVault, out string aMessage)
        {
            aVault = null;               
            aRevision = null;
            aMessage = string.Empty;

            var _VaultGUID = VaultGUID;

            // Check data errors (empty or not VaultGUID)
            if (!IsGUIDValidAndNotEmpty(_VaultGUID))
            {
                aMessage = "Wrong Vault reference";
                return false;
            }

            if (!RtEdmsUtils.GetVault(_VaultGUID, out aVault))
            {
                aMessage = "Vault is not available";
                return false;
            }

            String lItemGUID;
            switch(RevisionMode)
            {
                case TRevisionMode.SpecifiedOrLast:
                    // In this mode a given RevisionGUID wins; only without one is the latest
                    // revision of ItemGUID used.
                    if (string.IsNullOrEmpty(RevisionGUID))
                    {
                        if (!IsGUIDValidAndNotEmpty(ItemGUID))
                        {
                            aMessage = "Wrong Item reference";
                            return false;
                        }

                        aRevision = aVault.GetLastItemRevision(ItemGUID);
                    }
                    else
                    {
                        if (!IsGUIDValidAndNotEmpty(RevisionGUID))
                        {
                            aMessage = "Wrong Item Revision reference";
                            return false;
                        }

                        aRevision = aVault.ItemRevisionByGUID(RevisionGUID);
                    }
                    break;
                case TRevisionMode.Last:
                    // We assume that ItemGUID is preferable to RevisionGUID here
                    lItemGUID = ItemGUID;
                    // Without an ItemGUID the item is found through RevisionGUID; e.g. revision 2
                    // of an item whose latest is 3 resolves to revision 3.
                    if (string.IsNullOrEmpty(lItemGUID))
                    {
                        if (!IsGUIDValidAndNotEmpty(RevisionGUID))
                        {
                            aMessage = "Wrong Item Revision reference";
                            return false;
                        }

                        var lRevision = aVault.ItemRevisionByGUID(RevisionGUID);
                        if (lRevision == null)
                        {
                            aMessage = "Item Revision is not available";
                            return false;
                        }

                        lItemGUID = lRevision.GetItemGUID();
                    }

                    if (!IsGUIDValidAndNotEmpty(lItemGUID))
                    {
                        aMessage = "Wrong Item reference";
                        return false;
                    }

                    // Override any RevisionGUID that have been provided.
                    aRevision = aVault.GetLastItemRevision(lItemGUID);
                    break;
                default:
                    aMessage = String.Format("Revision mode \"%s\" is not supported", RevisionMode.ToString());
                    return false;
            }

            // Both modes end here, so a lookup that returned null gives "Item Revision is not
            // available".
            var hasRevision = (aRevision != null);
            if (!hasRevision)
            {
                aMessage = "Item Revision is not available";
            }
            return hasRevision;
            
        }

        private bool TryGetParam(string aName, out string aValue)
        {
            aValue = string.Empty;
            string lName = aName.Trim();
            if (string.IsNullOrEmpty(lName))
            {
                return false;
            }
            if (IsGetStandardParam(lName, out aValue))
            {
                // Standard names succeed only with a non-empty value, but an extra name stored as
                // "Foo=" succeeds with an empty string.
                return !string.IsNullOrEmpty(aValue);
            }
            if (parameters.TryGetValue(lName, out string lValue))
            {
                aValue = lValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The default is used only when TryGetParam fails. For "Foo=" this returns an empty string
        /// rather than aDefault, and RevisionMode always returns its name.
        /// </summary>
        public String GetParamDef(String aName, String aDefault = "")
        {
            if (TryGetParam(aName, out string lValue))
            {
                return lValue;
            }
            return aDefault;
        }
    }
}
