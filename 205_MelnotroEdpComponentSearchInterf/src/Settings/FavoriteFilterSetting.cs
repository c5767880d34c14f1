namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// A favorite filter group id with the time it was made a favorite.
/// </summary>
public sealed class FavoriteFilterSetting
{
    public FavoriteFilterSetting(string groupId, DateTime timeStamp)
    {
        GroupId = groupId;
        TimeStamp = timeStamp;
    }

    public string GroupId { get; }

    public DateTime TimeStamp { get; }
}
