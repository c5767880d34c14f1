namespace Melnotro.Alnevio.Dto
{
    public class Supplier
    {
        public string SupName { get; set; }
    }
}
