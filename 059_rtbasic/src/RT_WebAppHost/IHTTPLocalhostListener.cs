using rt_basic;

namespace RT_WebAppHost
{
    /// <summary>A browser view that hands the links to localhost it meets to a method of the host.</summary>
    public interface IHTTPLocalhostListener
    {
        TOnHandleLocalhostURLMethod GetOnHandleLocalhostURL();

        void SetOnHandleLocalhostURL(TOnHandleLocalhostURLMethod value);
    }
}
