/*
 * Declares a factory method that builds an object from a client.
 */
using System;

namespace CSharpPlugin
{
  public interface IPluginFactory
  {
    Object InvokePluginFactory(RT_ClientServerInterface.IClient a);
  }
}
