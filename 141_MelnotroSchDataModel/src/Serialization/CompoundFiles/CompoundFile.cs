
namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// The compound file as the parameter serializer opens and writes it, over the served
    /// OpenMcdf 3 root storage: a new file is built in memory and saved to its name, an existing
    /// file is opened for reading.
    /// </summary>
    internal sealed class CompoundFile
    {
        private readonly OpenMcdf.RootStorage root;

        public CompoundFile(CFSVersion version, CFSConfiguration configuration)
        {
            root = OpenMcdf.RootStorage.CreateInMemory(version == CFSVersion.Ver_4 ? OpenMcdf.Version.V4 : OpenMcdf.Version.V3);
            RootStorage = new CFStorage(root);
        }

        public CompoundFile(string fileName, CFSUpdateMode updateMode, CFSConfiguration configuration)
        {
            root = OpenMcdf.RootStorage.OpenRead(fileName);
            RootStorage = new CFStorage(root);
        }

        public CFStorage RootStorage { get; }

        public void Save(string fileName)
        {
            root.Flush(true);
            using (var file = File.Create(fileName))
            {
                root.BaseStream.Position = 0;
                root.BaseStream.CopyTo(file);
            }
        }

        public void Close()
        {
            root.Dispose();
        }
    }
}
