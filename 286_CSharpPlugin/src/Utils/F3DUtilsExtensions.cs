/*
 * Copies vector components one to one between SharpDX vectors and the F3Dutils vector structs, in
 * both directions and for two and three dimensions. Each call builds a new value, so changing the
 * result never affects the source vector.
 */
namespace CSharpPlugin.Utils
{
    internal static class F3DUtilsExtensions
    {
        public static F3Dutils.TVec2 ToF3DVec(this SharpDX.Vector2 vec2)
        {
            return new F3Dutils.TVec2
            {
                x = vec2.X,
                y = vec2.Y
            };
        }

        public static F3Dutils.TVec3 ToF3DVec(this SharpDX.Vector3 vec3)
        {
            return new F3Dutils.TVec3
            {
                x = vec3.X,
                y = vec3.Y,
                z = vec3.Z
            };
        }

        public static SharpDX.Vector2 ToSharpDXVector(this F3Dutils.TVec2 vec2)
        {
            return new SharpDX.Vector2(vec2.x, vec2.y);
        }

        public static SharpDX.Vector3 ToSharpDXVector(this F3Dutils.TVec3 vec3)
        {
            return new SharpDX.Vector3(vec3.x, vec3.y, vec3.z);
        }
    }
}
