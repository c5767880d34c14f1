/*
 * Supplies the current session and account id as strings.
 */
namespace Melnotro.ProjectDialogs.Interfaces;

public interface ISessionProvider
{
    string GetSession();
    string GetAccountId();
}
