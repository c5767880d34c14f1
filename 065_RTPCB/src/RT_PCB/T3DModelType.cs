/*
 * Defines a byte-backed enum of six 3D model kinds, numbered 0 to 5, plus constants that mark its
 * range.
 */
namespace RT_PCB
{
    public enum T3DModelType : byte
    {
        e3DModelType_Extruded = 0,
        e3DModelType_Generic = 1,
        e3DModelType_Cylinder = 2,
        e3DModelType_Sphere = 3,
        eGenericChecksum = 4,
        eExtrudedFromFile = 5
    }

    public static class T3DModelTypeConsts
    {
        public const T3DModelType First = T3DModelType.e3DModelType_Extruded;
        /// <summary>
        /// Last is 5, so a loop from First to Last visits every kind.
        /// </summary>
        public const T3DModelType Last = T3DModelType.eExtrudedFromFile;
    }
}
