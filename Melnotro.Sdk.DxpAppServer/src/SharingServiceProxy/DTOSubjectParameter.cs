namespace Melnotro.Sdk.DxpAppServer.SharingServiceProxy
{
    /// <summary>
    /// A named value of a shared subject (e.g. its ProjectType).
    /// </summary>
    public class DTOSubjectParameter
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
