// Stands in for ADODB's Connection (Windows COM data access): only the connection string that the
// data link dialog edits.
namespace ADODB
{
    public class Connection
    {
        public string ConnectionString { get; set; } = string.Empty;
    }
}
