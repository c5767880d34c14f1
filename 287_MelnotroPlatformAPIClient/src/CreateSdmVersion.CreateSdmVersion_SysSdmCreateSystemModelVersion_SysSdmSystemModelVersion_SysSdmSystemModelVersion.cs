/*
 * Holds the five values returned for a created system model version (DownloadUrl, Id, Name,
 * Version and SchemaVersion) as an immutable object with value equality. The constructor stores
 * each argument as given and the properties only read them back. Both Equals overloads and
 * GetHashCode use the same five members, so instances that compare equal also hash equal, as
 * hash-based collections require.
 */
namespace Melnotro.PlatformAPIClient;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "13.8.1.0")]
public class CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion
    : ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion
    , ICreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion
    , System.IEquatable<
        CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion>
{
    public CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion(
        string downloadUrl,
        string id,
        string name,
        int version,
        string schemaVersion)
    {
        DownloadUrl = downloadUrl;
        Id = id;
        Name = name;
        Version = version;
        SchemaVersion = schemaVersion;
    }

    public string DownloadUrl { get; }

    public string Id { get; }

    public string Name { get; }

    public int Version { get; }

    public string SchemaVersion { get; }

    /// <summary>
    /// Two instances are equal only when they have exactly the same runtime type and all five
    /// members match. DownloadUrl and Id are called directly, so they must be non-null. A null Name
    /// or SchemaVersion equals only another null.
    /// </summary>
    public virtual bool Equals(
        CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion? other)
    {
        if (other is null)
        {
            return false;
        }

        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other.GetType() != GetType())
        {
            return false;
        }

        return DownloadUrl.Equals(other.DownloadUrl) &&
            Id.Equals(other.Id) &&
            (Name == null
                ? other.Name == null
                : Name.Equals(other.Name)) &&
            Version.Equals(other.Version) &&
            (SchemaVersion == null
                ? other.SchemaVersion == null
                : SchemaVersion.Equals(other.SchemaVersion));
    }

    /// <summary>
    /// Repeats the null, identity and exact-type checks so the cast below cannot fail, then defers
    /// to the typed overload.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals(
            (CreateSdmVersion_SysSdmCreateSystemModelVersion_SysSdmSystemModelVersion_SysSdmSystemModelVersion)obj);
    }

    /// <summary>
    /// Starts at 5 and XORs in 397 times each member's hash. It skips a null Name or SchemaVersion,
    /// just as Equals treats two nulls as equal. Inside unchecked the products wrap instead of
    /// throwing; for Version 2 the term is 397 * 2 = 794, since an int hashes to its own value.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            int hash = 5;
            hash ^= 397 * DownloadUrl.GetHashCode();
            hash ^= 397 * Id.GetHashCode();

            if (Name is not null)
            {
                hash ^= 397 * Name.GetHashCode();
            }

            hash ^= 397 * Version.GetHashCode();

            if (SchemaVersion is not null)
            {
                hash ^= 397 * SchemaVersion.GetHashCode();
            }

            return hash;
        }
    }
}
