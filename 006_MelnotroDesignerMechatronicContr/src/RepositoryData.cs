/*
 * A repository identified by an id and a name.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class RepositoryData
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
