/*
 * Public kinds of tracked action, each mapped by Account to a contract value.
 */
namespace Melnotro.Designer.Personalization.Client
{
    public enum ActionType
    {
        Login,
        License
    }
}
