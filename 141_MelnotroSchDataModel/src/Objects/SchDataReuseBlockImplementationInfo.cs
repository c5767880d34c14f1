/*
 * Holds the reuse-block metadata for a sheet symbol: a block name, vault, item and revision
 * identifiers for the block and its schematic and PCB snippets, file-name mappings and block
 * parameters. Until Dissolve runs, the block name and parameters are read live through delegates
 * that an owner registers with SetBlockNameProvider and SetParametersProvider. Dissolve snapshots
 * those values into private fields and drops the delegates, after which BlockName, Parameters and
 * AddParameter work on the stored copies. Equality and hashing use the thirteen identity strings,
 * ignoring case, and CopyFieldsTo replays the state onto another instance.
 */
using Melnotro.Edp.Interfaces.Extenstions;
using RT_SchDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
    public class SchDataReuseBlockImplementationInfo : SchDataGraphicalObject, Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockImplementationInfo, IEquatable<SchDataReuseBlockImplementationInfo>
    {
        #region Private Fields

        /// <summary>
        /// Live source of BlockName while attached; when null, the blockName field is used instead.
        /// </summary>
        private Func<string>? blockNameGetter;
        /// <summary>
        /// Paired with blockNameGetter; when set, BlockName writes go to the provider and blockName
        /// is left untouched.
        /// </summary>
        private Action<string>? blockNameSetter;
        /// <summary>
        /// Live parameter source that Parameters reads while the object is not dissolved.
        /// </summary>
        private Func<IEnumerable<KeyValuePair<string, string>>>? parametersGetter;
        /// <summary>
        /// Holds the block name when no provider is attached, including the snapshot Dissolve
        /// takes.
        /// </summary>
        private string blockName = string.Empty;
        /// <summary>
        /// Parameter snapshot used once dissolved; it stays null until Dissolve or AddParameter
        /// fills it, and Parameters then falls back to an empty sequence.
        /// </summary>
        private Dictionary<string, string>? parameters;

        #endregion

        #region Public Methods and Members

        /// <summary>
        /// Parameterless form with no owner and the reuse-block-implementation object id.
        /// </summary>
        public SchDataReuseBlockImplementationInfo() :
            this(null, (TObjectId)TObjectId.eReuseBlockImplementationInfo)
        { }

        public List<string> ObjectsUniqueId { get; } = new List<string>();
        /// <summary>
        /// Filled by SetRevisionFileMappingsAsString; keys compare case-insensitively.
        /// </summary>
        public Dictionary<string, string> DocsFileNamesMappings { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SchDataReuseBlockImplementationInfo(ISch_BasicContainer? owner, TObjectId objectId)
            : base(owner, objectId)
        { }

        /// <summary>
        /// Both delegates are required; if either is null the call does nothing and any earlier
        /// provider stays in place. The stored name is cleared because BlockName reads go to the
        /// getter from now on.
        /// </summary>
        public void SetBlockNameProvider(Func<string> getter, Action<string> setter)
        {
            if (getter == null || setter == null)
                return;

            this.blockName = string.Empty;
            this.blockNameGetter = getter;
            this.blockNameSetter = setter;
        }

        public void SetParametersProvider(Func<IEnumerable<KeyValuePair<string, string>>> getter)
        {
            this.parametersGetter = getter;
        }

        /// <summary>
        /// Snapshots the live values before clearing the delegates; nulling them first would leave
        /// blockName empty and parameters null.
        /// </summary>
        public void Dissolve()
        {
            this.IsDissolved = true;

            if (this.blockNameGetter != null)
            {
                this.blockName = this.blockNameGetter();
            }

            if (this.parametersGetter != null)
            {
                // ToDictionary throws ArgumentException if the provider yields two names that
                // differ only in case, because the snapshot compares keys case-insensitively.
                this.parameters = this.parametersGetter().ToDictionary(item => item.Key, item => item.Value, StringComparer.OrdinalIgnoreCase);
            }

            this.blockNameGetter = null;
            this.blockNameSetter = null;
            this.parametersGetter = null;
        }

        public string? ReuseBlockId { get; set; }

        /// <summary>
        /// With a provider attached, both reads and writes pass through it and this object stores
        /// nothing; a null assignment becomes an empty string on either path.
        /// </summary>
        public string? BlockName
        {
            get => this.blockNameGetter != null ? this.blockNameGetter() : this.blockName;
            set
            {
                if (this.blockNameSetter == null)
                {
                    this.blockName = value ?? string.Empty;
                }
                else
                {
                    this.blockNameSetter(value ?? string.Empty);
                }
            }
        }

        public string? BlockServerName { get; set; }
        public string? BlockDescription { get; set; }
        public string? DesignItemId { get; set; }

        public string? BlockVaultGuid { get; set; }
        public string? BlockItemGuid { get; set; }
        public string? BlockItemRevisionGuid { get; set; }

        public string? SchSnippetVaultGuid { get; set; }
        public string? SchSnippetItemGuid { get; set; }
        public string? SchSnippetItemRevisionGuid { get; set; }

        public string? PcbSnippetVaultGuid { get; set; }
        public string? PcbSnippetItemGuid { get; set; }
        public string? PcbSnippetItemRevisionGuid { get; set; }

        public bool IsDissolved { get; set; }

        /// <summary>
        /// Parses newline-separated "key=value" lines and replaces all current entries; null or
        /// empty input leaves the dictionary empty. For "a.SchDoc=b.SchDoc\nc=d" the result is
        /// {a.SchDoc: b.SchDoc, c: d}.
        /// </summary>
        public void SetRevisionFileMappingsAsString(string? value)
        {
            this.DocsFileNamesMappings.Clear();

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            var mappings = value!.Split('\n');
            foreach (var mapping in mappings)
            {
                // Only the first two pieces are used, so "a=b=c" maps a to b. A line with no '='
                // makes parts[1] throw IndexOutOfRangeException, and a repeated key makes Add
                // throw ArgumentException.
                var parts = mapping.Split('=');

                this.DocsFileNamesMappings.Add(parts[0], parts[1]);
            }
        }

        /// <summary>
        /// Before dissolving, each read calls the provider afresh; afterwards it returns the
        /// snapshot. A null source on either path yields an empty sequence rather than null.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> Parameters => (!this.IsDissolved ? this.parametersGetter?.Invoke() : this.parameters) ?? Enumerable.Empty<KeyValuePair<string, string>>();

        /// <summary>
        /// Two nulls are equal and a null never equals a non-null; otherwise the member Equals
        /// decides.
        /// </summary>
        public static bool operator ==(SchDataReuseBlockImplementationInfo? obj1, SchDataReuseBlockImplementationInfo? obj2)
        {
            if (obj1 is null)
            {
                return obj2 is null;
            }
            return obj1.Equals(obj2);
        }
        public static bool operator !=(SchDataReuseBlockImplementationInfo? e1, SchDataReuseBlockImplementationInfo? e2) => !(e1 == e2);
        public override bool Equals(object? obj) => this.Equals(obj as SchDataReuseBlockImplementationInfo);
        /// <summary>
        /// Compares only the thirteen block, snippet and design-item identity strings, ignoring
        /// case, so ReuseBlockId, IsDissolved, file mappings and parameters do not affect equality.
        /// Two null values compare equal to each other but not to an empty string.
        /// </summary>
        public bool Equals(SchDataReuseBlockImplementationInfo? other)
        {
            // This goes through the overloaded ==, which for a non-null other calls
            // other.Equals(null); that call stops here because null == null is true, so the calls
            // do not recurse endlessly.
            if (other == null)
            {
                return false;
            }

            return string.Equals(this.BlockName, other.BlockName, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.BlockServerName, other.BlockServerName, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.BlockDescription, other.BlockDescription, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.DesignItemId, other.DesignItemId, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.BlockVaultGuid, other.BlockVaultGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.BlockItemGuid, other.BlockItemGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.BlockItemRevisionGuid, other.BlockItemRevisionGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.SchSnippetVaultGuid, other.SchSnippetVaultGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.SchSnippetItemGuid, other.SchSnippetItemGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.SchSnippetItemRevisionGuid, other.SchSnippetItemRevisionGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.PcbSnippetVaultGuid, other.PcbSnippetVaultGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.PcbSnippetItemGuid, other.PcbSnippetItemGuid, StringComparison.OrdinalIgnoreCase) &&
                   string.Equals(this.PcbSnippetItemRevisionGuid, other.PcbSnippetItemRevisionGuid, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Folds the same thirteen fields as Equals with a multiply-by-397-then-xor pattern,
        /// hashing each field case-insensitively so that equal objects get equal hashes; a null
        /// field contributes 0. For example, with only BlockName set (hash h) and the rest null,
        /// the result is h * 397^12 truncated to 32 bits, because each later step multiplies by 397
        /// and xors 0.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiplication wrap instead of throwing in a checked
            // build.
            unchecked
            {
                var hashCode = this.BlockName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.BlockName) : 0;
                hashCode = (hashCode * 397) ^ (this.BlockServerName != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.BlockServerName) : 0);
                hashCode = (hashCode * 397) ^ (this.BlockDescription != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.BlockDescription) : 0);
                hashCode = (hashCode * 397) ^ (this.DesignItemId != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.DesignItemId) : 0);
                hashCode = (hashCode * 397) ^ (this.BlockVaultGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.BlockVaultGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.BlockItemGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.BlockItemGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.BlockItemRevisionGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.BlockItemRevisionGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.SchSnippetVaultGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.SchSnippetVaultGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.SchSnippetItemGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.SchSnippetItemGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.SchSnippetItemRevisionGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.SchSnippetItemRevisionGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.PcbSnippetVaultGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.PcbSnippetVaultGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.PcbSnippetItemGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.PcbSnippetItemGuid) : 0);
                hashCode = (hashCode * 397) ^ (this.PcbSnippetItemRevisionGuid != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.PcbSnippetItemRevisionGuid) : 0);

                return hashCode;
            }
        }

        /// <summary>
        /// Does nothing unless the target implements the reuse-block implementation interface.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            if (dataObject is not Melnotro.Sch.Interfaces.Objects.ISchDataReuseBlockImplementationInfo target)
            {
                return;
            }

            target.ReuseBlockId = this.ReuseBlockId;
            // If the target has a block-name provider, this write lands in that provider rather
            // than in the target's own field.
            target.BlockName = this.BlockName;
            target.BlockServerName = this.BlockServerName;
            target.BlockDescription = this.BlockDescription;
            target.DesignItemId = this.DesignItemId;
            target.BlockVaultGuid = this.BlockVaultGuid;
            target.BlockItemGuid = this.BlockItemGuid;
            target.BlockItemRevisionGuid = this.BlockItemRevisionGuid;
            target.SchSnippetVaultGuid = this.SchSnippetVaultGuid;
            target.SchSnippetItemGuid = this.SchSnippetItemGuid;
            target.SchSnippetItemRevisionGuid = this.SchSnippetItemRevisionGuid;
            target.PcbSnippetVaultGuid = this.PcbSnippetVaultGuid;
            target.PcbSnippetItemGuid = this.PcbSnippetItemGuid;
            target.PcbSnippetItemRevisionGuid = this.PcbSnippetItemRevisionGuid;
            // IsDissolved is copied before the parameters are replayed, so that the target's
            // AddParameter, which in this class throws unless the object is dissolved, accepts
            // them when this object is dissolved.
            target.IsDissolved = this.IsDissolved;

            target.DocsFileNamesMappings.Clear();
            // The key check skips entries the target's dictionary already holds under its own
            // comparer, so Add does not throw.
            this.DocsFileNamesMappings.ForEach(entry => { if (!target.DocsFileNamesMappings.ContainsKey(entry.Key)) target.DocsFileNamesMappings.Add(entry.Key, entry.Value); });

            target.ResetParameters();
            // Only the dissolved snapshot is copied; parameters that still come live from a
            // provider are not replayed.
            this.parameters?.ForEach(param => target.AddParameter(param.Key, param.Value));
        }

        public override void SetDefault(TUnitSystem argUnit)
        {
            base.SetDefault(argUnit);

            this.ReuseBlockId = string.Empty;
            // Goes through the BlockName setter, so with a provider attached this clears the
            // provider's name rather than the local field.
            this.BlockName = string.Empty;
            this.BlockServerName = string.Empty;
            this.BlockDescription = string.Empty;
            this.DesignItemId = string.Empty;
            this.BlockVaultGuid = string.Empty;
            this.BlockItemGuid = string.Empty;
            this.BlockItemRevisionGuid = string.Empty;
            this.SchSnippetVaultGuid = string.Empty;
            this.SchSnippetItemGuid = string.Empty;
            this.SchSnippetItemRevisionGuid = string.Empty;
            this.PcbSnippetVaultGuid = string.Empty;
            this.PcbSnippetItemGuid = string.Empty;
            this.PcbSnippetItemRevisionGuid = string.Empty;
            this.IsDissolved = false;
            this.DocsFileNamesMappings.Clear();
            // Drops the parameter snapshot; with IsDissolved false, Parameters reads from the
            // provider again if one is attached.
            this.parameters = null;
        }

        /// <summary>
        /// Allowed only once dissolved, because before that Parameters ignores the stored
        /// dictionary. A dictionary created here uses the default case-sensitive comparer, and Add
        /// throws on a duplicate name.
        /// </summary>
        public void AddParameter(string name, string value)
        {
            if (!this.IsDissolved)
            {
                throw new InvalidOperationException("The object is not dissolved.");
            }

            this.parameters ??= new Dictionary<string, string>();
            this.parameters.Add(name, value);
        }

        public void ResetParameters()
        {
            // Parameters then yields nothing until AddParameter or Dissolve refills the snapshot,
            // unless the object is undissolved and still has a provider.
            this.parameters = null;
        }

        #endregion
    }
}
