/*
 * Holds string names for the Zip encoder type and two presentation types.
 */
namespace Rt_Publishing
{
    public class Consts
    {
        public const string cEncoderType_Zip = "Zip";

        public const string cPresentationType_None = "Presentation_None";

        public const string cPresentationType_Html = "Presentation_Html";
    }
}
