/*
 * Holds the two short string codes "SCH" and "PCB" as public constants.
 */
namespace RT_DotNetExpImpInterface
{
    public class Consts
    {
        public const string eipSCH = "SCH";
        public const string eipPCB = "PCB";
    }
}
