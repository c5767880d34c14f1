/*
 * User property that both displays and sends the user's id. A missing user gives an empty string.
 */
namespace Melnotro.Comments.Contracts.Model;
public class UserPropertyModel: PropertyModel
{
    public UserPropertyModel() : base(Model.PropertyType.User)
    {
    }
    public UserProfileInfo User { get; set; }
    public override string ToString() => User?.UserID ?? string.Empty;

    public override string UpdateValueString => User?.UserID ?? string.Empty;
}
