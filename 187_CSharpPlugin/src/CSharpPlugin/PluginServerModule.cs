/*
 * Exposes a factory that builds the server module and a module that registers one command,
 * Execute. Each run or state query creates a new Commands instance and forwards the host's
 * StringBuilder arguments to it as strings.
 */
using System;
using System.Runtime.InteropServices;
using DXP;

namespace CSharpPlugin
{
  [ClassInterface(ClassInterfaceType.None)]
  public class PluginFactory : IPluginFactory
  {
    public Object InvokePluginFactory(IClient a)
    {
      // The module name string is passed unchanged to the ServerModule base.
      return new PluginServerModule(a, "ComponentFromSupplierSearch");
    }
  }

  [ClassInterface(ClassInterfaceType.AutoDispatch)]
  public class PluginServerModule : ServerModule
  {
    public PluginServerModule(IClient argClient, String argModuleName) : base(argClient, argModuleName) 
    {
    }

    protected override void InitializeCommands()
    {
      // Ties the run callback and the state callback to the one command name.
      CommandLauncher.RegisterCommand("Execute", new CommandProc(Command_Execute), new GetStateProc(GetState_Execute));
    }

    protected override IServerDocument NewDocumentInstance(String kind, String fileName) 
    {
      // No document kinds are created by this module; every request yields null.
      return null;
    }
    private void GetState_Execute(IServerDocumentView argContext, System.Text.StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, System.Text.StringBuilder argCaption, System.Text.StringBuilder argImageFile) 
    {
      Commands cmdHandler = new Commands(); 
      // The copies are one-way: only the bool refs flow back to the caller, so changes to these
      // strings never reach the StringBuilders.
      string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
      cmdHandler.GetState_Execute(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
    }

    private void Command_Execute(IServerDocumentView argView, System.Text.StringBuilder argParameters) 
    {
      Commands cmdHandler = new Commands();
      string parameters = argParameters.ToString();
      cmdHandler.Command_Execute(argView, ref parameters); 
    }
  }
}
