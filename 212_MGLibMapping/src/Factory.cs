/*
 * COM-visible factory whose one method returns a new OracleGenerator, typed as
 * IMGLibMappingGenerator, on each call.
 */
using MGLibMapping.Interfaces;
using System.Runtime.InteropServices;

namespace MGLibMapping;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class Factory : IMGLibMappingFactory
{
  [return: MarshalAs(UnmanagedType.Interface)]
  public IMGLibMappingGenerator CreateOracleMGLibMappingGenerator()
  {
    return new OracleGenerator();
  }
}
