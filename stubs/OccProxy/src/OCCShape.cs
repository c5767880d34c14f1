// Stand-in for OccProxy.OCCShape (part 267's wrapper of an OpenCascade shape): the file a shape was
// read from; no geometry is read without the kernel.
namespace OccProxy
{
    public class OCCShape
    {
        internal OCCShape(string fileName)
        {
            FileName = fileName;
        }

        internal string FileName { get; }
    }
}
