namespace Melnotro.Edp.PartSearch.Interfaces
{
    /// <summary>What a part selection starts from: the text searched, and whether only parts with a simulation model are wanted.</summary>
    public class SelectPartOptions
    {
        public string SearchString { get; set; }

        public bool HasSimulation { get; set; }
    }
}
