/*
 * Bundles four flags that choose which mapping issues a mapper should repair; ForDbLib turns all
 * of them on and None turns them all off.
 */
namespace ComponentSync.Server.Mapping;

public class DataSourceTableMapperFixOptions
{
    public static readonly DataSourceTableMapperFixOptions ForDbLib =
        new(true, true, true, true);

    public static readonly DataSourceTableMapperFixOptions None =
        new(false, false, false, false);

    /// <summary>
    /// Omitted arguments stay false, so a bare new() matches None.
    /// </summary>
    public DataSourceTableMapperFixOptions(
        bool fixUndefinedLifecycleDefinition = false,
        bool fixUndefinedRevisionNamingScheme = false,
        bool addMissedSystemAndTemplateParameters = false,
        bool fixUndefinedComponentTypeAndTemplate = false)
    {
        FixUndefinedLifecycleDefinition = fixUndefinedLifecycleDefinition;
        FixUndefinedRevisionNamingScheme = fixUndefinedRevisionNamingScheme;
        AddMissedSystemAndTemplateParameters = addMissedSystemAndTemplateParameters;
        FixUndefinedComponentTypeAndTemplate = fixUndefinedComponentTypeAndTemplate;
    }

    public bool FixUndefinedLifecycleDefinition { get; }

    public bool FixUndefinedRevisionNamingScheme { get; }

    /// <summary>
    /// Unlike the other three flags, this one has a public setter and can change after
    /// construction.
    /// </summary>
    public bool AddMissedSystemAndTemplateParameters { get; set; }

    public bool FixUndefinedComponentTypeAndTemplate { get; }
}
