namespace Melnotro.BOM.Validation
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Melnotro.BOM.Schema;
    using Melnotro.BOM.PartExtraData;

    using IBomComponent = Melnotro.BOM.Schema.IBomComponent;
    
    /// <summary>
    /// EnumMember values fix the serialized names, so renaming a member does not change the wire
    /// form, but changing a Value string does.
    /// </summary>
    [DataContract]
    public enum IssueLevel
    {
        [EnumMember(Value = "Clear")]   
        Clear,
        [EnumMember(Value = "Undefined")]
        Undefined,
        [EnumMember(Value = "Warning")]
        Warning,
        [EnumMember(Value = "Error")]
        Error,
        [EnumMember(Value = "FatalError")]
        FatalError,
        // The names the violations report leaves out (no issue, undetermined), read as the
        // levels above.
        None = Clear,
        Info = Undefined,
        // The names the BOM export (015) maps to the system BOM's levels, and the levels of a
        // check turned off or not set (015, 002).
        Hint = Undefined,
        Critical = FatalError,
        [EnumMember(Value = "Off")]
        Off,
        [EnumMember(Value = "NotSet")]
        NotSet,
        // The output jobs' (020) names for a check turned off and for information.
        Disabled = Off,
        Infirmation = Info,
        // The ActiveBOM server's (004) name for information, and the level a check it turns on
        // reports at.
        Information = Info,
        [EnumMember(Value = "Report")]
        Report = 7,
    }    

    public interface IBomCheck
    {
        string Id { get; }
        string DisplayName { get; }

        IBomCheckGroup Group { get; }

        IssueLevel DefaultLevel { get; }
    }

    public interface IBomCheckGroup
    {
        string DisplayName { get; }
    }

    public interface IBomCheckIssueLevel
    {
        IBomCheck Check { get; }

        IssueLevel Level { get; }
    }

    public interface IBomCheckSettings
    {
        /// <summary>
        /// Nullable: null means no override, so the check's DefaultLevel applies.
        /// </summary>
        IssueLevel? Level { get; }
    }

    public interface IBomChecksProvider
    {
        IEnumerable<IBomCheck> GetAllChecks();

        IBomCheck GetCheck(string checkId);

        IPartExtraDataProvider GetHealthCheckProvider(string providerId);
    }    

    public interface IBomComponentIssue
    {
        IBomCheck Check { get; }

        IssueLevel Level { get; }
        string Description { get; }
        
        IBomComponent Component { get; }
    }

    public interface IBomIssueSet
    {
        IReadOnlyList<IBomComponentIssue> All { get; }

        /// <summary>
        /// Returns the issues for one component; the component must be matched the same way the set
        /// stores it.
        /// </summary>
        IReadOnlyList<IBomComponentIssue> For(IBomComponent component);
    }

    public interface IBomValidationSettings
    {
        /// <summary>
        /// TryGetSettingsFor works by id and may find nothing; GetSettings takes the check itself.
        /// </summary>
        bool TryGetSettingsFor(string checkId, out IBomCheckSettings settings);

        IBomCheckSettings GetSettings(IBomCheck check);
    }
}
