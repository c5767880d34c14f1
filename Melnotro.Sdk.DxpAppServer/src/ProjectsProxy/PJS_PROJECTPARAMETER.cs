namespace Melnotro.Sdk.DxpAppServer.ProjectsProxy
{
    /// <summary>
    /// A parameter of a managed project as the projects service stores it: the project's GUID,
    /// the parameter's name, source (the host's managed-project parameter source) and value.
    /// </summary>
    public class PJS_PROJECTPARAMETER
    {
        public string OBJECTGUID { get; set; }

        public string PARAMETERNAME { get; set; }

        public int PARAMETERSOURCE { get; set; }

        public string PARAMETERVALUE { get; set; }
    }
}
