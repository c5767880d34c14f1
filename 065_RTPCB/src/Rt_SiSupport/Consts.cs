/*
 * Declares one constant, the server name string "SiSupport".
 */
namespace Rt_SiSupport
{
    public class Consts
    {
        #region Server names

        public const string cSiSupportServerName = "SiSupport";

        #endregion
    }
}
