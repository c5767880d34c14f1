/*
 * Wraps a string builder's text in a platform ParameterList; a null builder passes null to the
 * constructor.
 */
using DXP;
using System.Text;

namespace LibraryMigrator.Server.Utils;

public static class X2Utils
{
    public static ParameterList ToParameterList(this StringBuilder parameters)
    {
        return new ParameterList(parameters?.ToString());
    }
}
