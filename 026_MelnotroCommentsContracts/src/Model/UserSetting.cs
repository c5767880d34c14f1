/*
 * A named user setting whose value may be null.
 */
namespace Melnotro.Comments.Contracts.Model;

public class UserSetting
{
    public string Name { get; set; }

    public string? Value { get; set; }
}
