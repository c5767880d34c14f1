using System.Runtime.CompilerServices;

namespace RT_Importer_Allegro
{
    /// <summary> Types of design files supported by the Allegro Importer. </summary>
    public enum TAllegroFileType : byte
    {
        /// <summary> Allegro Board File </summary>
        eAllegroFileType_BRD,

        /// <summary> Allegro Design File </summary>
        eAllegroFileType_ALG,

        /// <summary> Allegro Drawing File </summary>
        eAllegroFileType_DRA,

        /// <summary> Allegro Launch Design File </summary>
        eAllegroFileType_LALG
    }     // TAllegroFileType

    /// <summary>
    /// First and Last bound the enum for range checks and loops; Last must be updated whenever a
    /// member is appended.
    /// </summary>
    public static class TAllegroFileTypeConsts
    {
        public const TAllegroFileType First = TAllegroFileType.eAllegroFileType_BRD;

        /// <summary>
        /// Range checks using First..Last cover values 0 to 3, since the enum is a byte counted up
        /// from zero.
        /// </summary>
        public const TAllegroFileType Last = TAllegroFileType.eAllegroFileType_LALG;
    } // TAllegroFileTypeConsts
}
