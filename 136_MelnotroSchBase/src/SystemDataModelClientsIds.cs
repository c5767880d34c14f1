/*
 * Client id strings for the system data model: "AD" and "ESD".
 */
namespace Melnotro.Sch.Base;

public static class SystemDataModelClientsIds
{
    public const string Ad = "AD";
    public const string Esd = "ESD";
}
