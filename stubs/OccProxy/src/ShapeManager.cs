using System.IO;

// Stand-in for the kernel's shape manager: a BREP file becomes a shape that remembers its file.
namespace OccProxy
{
    public class ShapeManager
    {
        /// <summary>
        /// A missing file throws, as the kernel's reader does.
        /// </summary>
        public OCCShape LoadFromBrepFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("BREP file not found", fileName);
            return new OCCShape(fileName);
        }
    }
}
