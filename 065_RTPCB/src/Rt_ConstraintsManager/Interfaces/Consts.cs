/*
 * Defines two string constants that name constraints manager servers.
 */
namespace Rt_ConstraintsManager.Interfaces
{
    public class Consts
    {
        public const string cCmServerName = "ConstraintsManager";
        public const string cCm2ServerName = "ConstraintsManager2";
    }
}
