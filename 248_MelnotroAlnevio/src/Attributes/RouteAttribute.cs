using System;

namespace Melnotro.Alnevio.Attributes
{
    /// <summary>
    /// The service path of a request DTO. The client appends Path to its base address and posts the
    /// DTO there as JSON; the other values only describe the route.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path)
        {
            this.Path = path;
        }

        public string Path { get; }
        public string Verbs { get; set; }
        public string Summary { get; set; }
        public string Notes { get; set; }
    }
}
