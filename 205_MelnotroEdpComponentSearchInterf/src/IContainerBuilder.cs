namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// Where the component search's parts register their types: per resolve, once (singleton, under
/// one or two services, or as itself too), per lifetime scope, or as a given instance.
/// </summary>
public interface IContainerBuilder
{
    void RegisterInstance<T>(T value) where T : class;

    void Register<T>();

    void Register<TImp, TServ>() where TImp : TServ;

    void RegisterSingeltone<T>();

    void RegisterSingeltone<TImp, TServ>() where TImp : TServ;

    void RegisterSingeltone<TImp, TServ1, TServ2>() where TImp : TServ1, TServ2;

    void RegisterServiceAndImplementationSingeltone<TImp, TServ>() where TImp : TServ;

    void RegisterInstancePerLifetimeScope<T>();

    void RegisterInstancePerLifetimeScope<TImp, TServ>();

    void RegisterInstancePerLifetimeScope<TImp, TServ1, TServ2>();
}
