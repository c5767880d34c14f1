/*
 * Three empty IUdmConfiguration implementations that differ only by their type.
 */
namespace Melnotro.Sch.Compilation.Compiler.Configuration
{
    public class UdmArkConfiguration : IUdmConfiguration
    {
    }
    
    public class UdmConfigurationOff : IUdmConfiguration
    {
    }

    public class UdmConfigurationOn : IUdmConfiguration
    {
    }
}
