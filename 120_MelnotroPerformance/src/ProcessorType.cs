/*
 * Processor architectures; Unknown is 0, so a default value means Unknown.
 */
namespace Melnotro.Performance;

public enum ProcessorType
{	
    Unknown,
    I386,
    IA64,
    AMD64,
    ARM,
    ARM64
}
