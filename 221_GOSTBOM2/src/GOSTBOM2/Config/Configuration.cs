/*
 * Holds plugin settings; Defaults returns a new instance with TestParam "0,1,2".
 */
namespace GOSTBOM2.Config
{
    public sealed class Configuration
    {
        public static Configuration Defaults => new() {
            TestParam = "0,1,2"
        };

        public string TestParam { get; set; }
    }
}
