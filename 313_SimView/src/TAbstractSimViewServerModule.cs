/*
 * Abstract server module base that only passes its name to DXP.ServerModule.
 */
namespace SimView;

public abstract class TAbstractSimViewServerModule : DXP.ServerModule
{
    protected TAbstractSimViewServerModule(string argName) : base(argName)
    {
    }
}
