/*
 * Defines one constant, the server name string "PcbDrawing", for shared use.
 */
namespace RT_Draftsman
{
    public class Consts
    {
        public const string cServerName_Draftsman = "PcbDrawing";
    }
}
