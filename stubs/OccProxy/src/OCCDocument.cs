using System;
using System.IO;

// Stand-in for OccProxy.OCCDocument (part 267): a STEP file can be named as the document's source,
// but without the kernel nothing can be converted, so an export refuses.
namespace OccProxy
{
    public class OCCDocument
    {
        private string stepFile;

        public bool LoadFromStep(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            stepFile = fileName;
            return true;
        }

        public bool ExportToParasolid(string fileName)
        {
            throw new NotSupportedException("No geometry kernel here to convert " + (stepFile ?? "an empty document") + " to Parasolid");
        }
    }
}
