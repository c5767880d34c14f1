namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// A lifecycle provider; its lifecycles join it when their Provider is set to it. Written to and
    /// read from a parameter list as Id, Name and VerifiedDescription.
    /// </summary>
    public class PartLifecycleProvider : IPartLifecycleProvider, IExportableImportable<IParameterList>
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string VerifiedDescription { get; set; }

        public PartLifecycles Lifecycles { get; } = new PartLifecycles();

        IPartLifecycles IPartLifecycleProvider.Lifecycles => Lifecycles;

        public void ExportTo(IParameterList destination)
        {
            destination.Set(nameof(Id), Id);
            destination.Set(nameof(Name), Name);
            destination.Set(nameof(VerifiedDescription), VerifiedDescription);
        }

        public void ImportFrom(IParameterList source)
        {
            Id = source.Get(nameof(Id), "");
            Name = source.Get(nameof(Name), "");
            VerifiedDescription = source.Get(nameof(VerifiedDescription), "");
        }
    }
}
