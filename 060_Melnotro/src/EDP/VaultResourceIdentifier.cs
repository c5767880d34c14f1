/*
 * Parses and builds vault resource identifiers of the form prefix?name=value&name=value, and
 * resolves them to a vault and an item revision. Setting AsString, which the constructor also
 * does, checks the prefix, clears all state, then splits the query: the four standard parameters
 * go into properties and any others into a case-insensitive dictionary. Reading AsString rebuilds
 * the text from the same state, always with the legacy prefix. TryGetRevision uses the GUID
 * properties and RevisionMode to look up the revision through the vault returned by
 * RtEdmsUtils.GetVault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_EDMS;
using RT_ClientServerInterface;

namespace EDP
{
    public class VaultResourceIdentifier
    {
        /// <summary>
        /// Thrown by SetAsString when the text lacks the vault prefix; the format overload runs
        /// String.Format on its arguments.
        /// </summary>
        public class EVaultResourceIdentifierError : Exception
        {
            public EVaultResourceIdentifierError() { }

            public EVaultResourceIdentifierError(string message) : base(message) { }

            public EVaultResourceIdentifierError(string format, params object[] parameters) : base(System.String.Format(format, parameters)) { }
        }

        /// <summary>
        /// Aliases for the revision modes: First maps to SpecifiedOrLast, not to a separate mode.
        /// </summary>
        public static class TRevisionModeConsts
        {
            public const TRevisionMode First = TRevisionMode.SpecifiedOrLast;
            public const TRevisionMode Last = TRevisionMode.Last;
        }
        
        /// <summary>
        /// The short prefix is itself the start of the legacy one, so any legacy string also passes
        /// IsVaultResourceIdentifier, and SetAsString must test the legacy prefix first to strip
        /// all of it.
        /// </summary>
        private const String VaultProtocolPrefix = "dxp://Vault";
        private const String VaultProtocolPrefixLegacy = "dxp://VaultExplorer:Navigate_URL";
        private const String URIParamsPrefix = @"?";
        private const char URIParamsDelimiter = '&';
        public const String ParamNameVaultGUID = "VaultGUID";
        public const String ParamNameItemGUID = "ItemGUID";
        public const String ParamNameRevisionGUID = "RevisionGUID";
        public const String ParamNameRevisionMode = "RevisionMode";
        /// <summary>
        /// Holds only non-standard parameters, because the four standard names are routed to
        /// properties instead. Keys compare ignoring case, so a repeated name keeps the last value
        /// parsed.
        /// </summary>
        private readonly Dictionary<String, String> parameters = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Parses data at once through the AsString setter, so a null, empty or non-vault string
		/// throws EVaultResourceIdentifierError.
		/// </summary>
		public VaultResourceIdentifier(String data)
        {
            this.AsString = data;
        }

		/// <summary>
		/// The text conversion recognises only the two declared values, walking from
		/// SpecifiedOrLast to Last.
		/// </summary>
		public enum TRevisionMode
        {
            SpecifiedOrLast = 0,
            Last
        }

        public TRevisionMode RevisionMode { get; set; }

        public static Boolean IsVaultResourceIdentifier(String aValue)
        {
            return !String.IsNullOrEmpty(aValue) && aValue.StartsWith(VaultProtocolPrefix, StringComparison.OrdinalIgnoreCase);
        }

        public String VaultGUID { get; set; } = String.Empty;

        public String ItemGUID { get; set; } = String.Empty;

        public String RevisionGUID { get; set; } = String.Empty;

        public String AsString
        {
            get
            {
                return GetAsString();
            }
            set
            {
                SetAsString(value);
            }
        }

        private String BuildParamString()
        {
            var parms = new List<String>();

            if (!String.IsNullOrEmpty(VaultGUID))
            {
                parms.Add(ParamNameVaultGUID + '=' + VaultGUID);
            }

            if (!String.IsNullOrEmpty(ItemGUID))
            {
                parms.Add(ParamNameItemGUID + '=' + ItemGUID);
            }

            if (!String.IsNullOrEmpty(RevisionGUID))
            {
                parms.Add(ParamNameRevisionGUID + '=' + RevisionGUID);
            }

            if (RevisionMode != TRevisionMode.SpecifiedOrLast)
            {
                parms.Add($"{ParamNameRevisionMode}={RevisionMode}");
            }

            parms.AddRange(parameters.Select(p => p.Key + '=' + p.Value));

            return String.Join(URIParamsDelimiter.ToString(), parms);
        }

        private String GetAsString()
        {
            // Always emits the legacy prefix and adds '?' only when there is at least one
            // parameter, so an empty identifier reads back as the bare prefix.
            var result = VaultProtocolPrefixLegacy;
            var paramString = BuildParamString();

            if (!String.IsNullOrEmpty(paramString))
            {
                result = result + URIParamsPrefix + paramString;
            }

            return result;
        }

        /// <summary>
        /// Restores every field to its default; SetAsString relies on this so that values from a
        /// previous string don't carry over into the new one.
        /// </summary>
        public void Clear()
        {
            parameters.Clear();
            VaultGUID = String.Empty;
            ItemGUID = String.Empty;
            RevisionGUID = String.Empty;
            RevisionMode = TRevisionMode.SpecifiedOrLast;
        }

        /// <summary>
        /// Reads a standard parameter by name, ignoring case; RevisionMode always yields its enum
        /// name, so that value is never empty.
        /// </summary>
        private Boolean IsGetStandardParam(String aName, out String aValue)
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
                aValue = RevisionMode.ToString();
            } 
            else
            {
                aValue = String.Empty;
                return false;
            }
                
            return true;
        }

        /// <summary>
        /// Stores a standard parameter in its property; RevisionMode text that isn't recognised
        /// falls back to SpecifiedOrLast rather than failing.
        /// </summary>
        private Boolean IsSetStandardParam(String aName, String aValue)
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
                RevisionMode = StrToRevisionModeDef(aValue, TRevisionMode.SpecifiedOrLast);
            } 
            else
            {
                return false;
            }

            return true;
        }

        private void SetParam(String aName, String aValue)
        {
            // Both name and value are trimmed, so " ItemGUID = x " sets ItemGUID to "x"; a blank
            // name is dropped.
            var name = aName.Trim();

            if (String.IsNullOrEmpty(name))
            {
                return;
            }

            var value = aValue.Trim();

            if (IsSetStandardParam(name, value))
            {
                return;
            }
                
            parameters[name] = value;
        }

        private void ParseParamString(String aValue)
        {
            // Segments without '=' are ignored, and only the first '=' splits name from value, so
            // "A=b=c" stores A as "b=c".
            var paramList = aValue.Split(URIParamsDelimiter);

            for (var i = 0; i < paramList.Length; i++)
            {
                string param = paramList[i];
                var n = param.IndexOf('=');
                    
                if (n >= 0)
                {
                    var paramName = param.Substring(0, n);
                    var paramValue = param[(n + 1)..];

                    SetParam(paramName, paramValue);
                }
            }
        }

        private void SetAsString(String aValue)
        {
            if (!IsVaultResourceIdentifier(aValue))
            {                                
                throw new EVaultResourceIdentifierError('"' + aValue + "\" is not Vault Resource Identifier");
            }
                
            Clear();
            int n;

            // n is where the search for '?' starts, just past whichever prefix matched.
            if (aValue.StartsWith(VaultProtocolPrefixLegacy, StringComparison.OrdinalIgnoreCase))
            {
                n = VaultProtocolPrefixLegacy.Length;
            }
            else if (aValue.StartsWith(VaultProtocolPrefix, StringComparison.OrdinalIgnoreCase))
            {
                n = VaultProtocolPrefix.Length;
            } 
            else
            {
                n = 0;
            }
                
            var i = aValue.IndexOf(URIParamsPrefix, n);

            if (i == 0)
            {
                return;
            }

            // The length subtracts one for the single-character '?', so the rest of the string
            // after it is parsed.
            ParseParamString(aValue.Substring(i + URIParamsPrefix.Length, aValue.Length - i - 1));
        }

        public Boolean TryGetRevision(out IULB_ItemRevision? aRevision, out IEDMS_Vault? aVault)
        {
            return TryGetRevision(out aRevision, out aVault, out _);
        }

        /// <summary>
        /// A shape check only: 36 characters, dashes at positions 8, 13, 18 and 23, and the first
        /// eight characters must parse as hexadecimal; the later groups are not checked for hex
        /// digits.
        /// </summary>
        private static Boolean IsGUID(String s)
        {
            if (s.Length != 36)
            {
                return false;
            }
            
            if (s[8] != '-')
            {
                return false;
            }
            
            if (s[13] != '-')
            {
                return false;
            }
                        
            
            if (s[18] != '-')
            {
                return false;
            }
                        
            if (s[23] != '-')
            {
                return false;
            }
                        
            return UInt32.TryParse(s.Substring(0, 8), System.Globalization.NumberStyles.AllowHexSpecifier,
                System.Globalization.CultureInfo.InvariantCulture, out _);
        }

        private Boolean IsGUIDValidAndNotEmpty(String aGUID)
        {
            return !String.IsNullOrEmpty(aGUID) && IsGUID(aGUID);
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure sets aMessage and returns false: the
        /// vault GUID, then whether the vault is available, then the item or revision GUID the mode
        /// needs. aVault keeps the vault found even when a later step fails.
        /// </summary>
        public Boolean TryGetRevision(out IULB_ItemRevision? aRevision, out IEDMS_Vault? aVault, out String aMessage)
        {
            aVault = null;
            aRevision = null;
            aMessage = String.Empty;
            
            if (!IsGUIDValidAndNotEmpty(VaultGUID))
            {
                aMessage = "Wrong Vault reference";
                return false;
            }
            
            if (!RtEdmsUtils.GetVault(VaultGUID, out aVault))
            {
                aMessage = "Vault is not available";
                return false;
            }
                        
            switch (RevisionMode)
            {
                // SpecifiedOrLast prefers an explicit RevisionGUID and fetches exactly that
                // revision; only when it is empty does it fall back to the latest revision of
                // ItemGUID.
                case TRevisionMode.SpecifiedOrLast:
                    if (String.IsNullOrEmpty(RevisionGUID))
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
                // Last always asks for the item's latest revision; when ItemGUID is empty the item
                // is found from RevisionGUID, so a revision GUID can reach the newest revision of
                // the same item.
                case TRevisionMode.Last:
                    var itemGUID = ItemGUID;

                    if (String.IsNullOrEmpty(itemGUID))
                    {
                        if (!IsGUIDValidAndNotEmpty(RevisionGUID))
                        {
                            aMessage = "Wrong Item Revision reference";
                            return false;
                        }
                        
                        var revision = aVault.ItemRevisionByGUID(RevisionGUID);

                        if (revision is null)
                        {
                            aMessage = "Item Revision is not available";
                            return false;
                        }

                        itemGUID = revision.GetItemGUID();
                    }

                    if (!IsGUIDValidAndNotEmpty(itemGUID))
                    {
                        aMessage = "Wrong Item reference";
                        return false;
                    }
                    
                    aRevision = aVault.GetLastItemRevision(itemGUID);
                    break;
                default:
                    aMessage = $"Revision mode \"{RevisionMode.ToString()}\" is not supported";
                    return false;
            }
            
            // A lookup that returned null in either branch is reported as unavailable here rather
            // than inside the switch.
            var result = aRevision is not null;

            if (!result)
            {
                aMessage = "Item Revision is not available";
            }

            return result;
        }

        /// <summary>
        /// Standard names succeed only with a non-empty value, while an extra parameter succeeds
        /// even if its stored value is empty; for example GetParamDef("ItemGUID", "x") returns "x"
        /// when ItemGUID is unset.
        /// </summary>
        private Boolean TryGetParam(String aName, out String aValue)
        {
            aValue = String.Empty;
            var name = aName.Trim();
            
            if (String.IsNullOrEmpty(name))
            {
                return false;
            }
            
            if (IsGetStandardParam(name, out aValue))
            {
                return !String.IsNullOrEmpty(aValue);
            }
                        
            if (parameters.TryGetValue(name, out var foundValue))
            {
                aValue = foundValue;
                return true;
            }
            
            return false;
        }

        public String GetParamDef(String aName, String aDefault = "")
        {
            if (TryGetParam(aName, out var value))
            {
                return value;
            }
            
            return aDefault;
        }

        private static Boolean TryStrToRevisionMode(String aValue, out TRevisionMode aMode)
        {
            aMode = TRevisionMode.SpecifiedOrLast;

            // Compares against each enum name ignoring case, so "last" gives Last, but a numeric
            // string such as "1" matches nothing.
            for (var q = TRevisionMode.SpecifiedOrLast; q <= TRevisionMode.Last; q++)
            {
                if (String.Equals(q.ToString(), aValue, StringComparison.OrdinalIgnoreCase))
                {
                    aMode = q;
                    return true;
                }
            }
            
            return false;
        }

        private static TRevisionMode StrToRevisionModeDef(String aValue, TRevisionMode aDefault = TRevisionMode.SpecifiedOrLast)
        {
            if (TryStrToRevisionMode(aValue, out var mode))
            {
                return mode;
            }

            return aDefault;
        }
    }
}
