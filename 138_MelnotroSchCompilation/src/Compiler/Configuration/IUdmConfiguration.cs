namespace Melnotro.Sch.Compilation.Compiler.Configuration
{
    /// <summary>
    /// The compiled model's (UDM) configuration that the compiler is set up with: its implementers
    /// only select one (on, off, or the Ark one).
    /// </summary>
    public interface IUdmConfiguration
    {
    }
}
