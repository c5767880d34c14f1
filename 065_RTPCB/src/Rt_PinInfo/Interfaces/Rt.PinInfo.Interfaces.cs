/*
 * Holds one string constant that names a server.
 */
namespace Rt_PinInfo.Interfaces;

public class Consts
{
    public const string cFpgaPinMapperServerName = "FpgaPinMapper";
}
