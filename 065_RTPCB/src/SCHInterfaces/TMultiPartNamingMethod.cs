namespace SCHInterfaces
{
    /// <summary>
    /// The values of the schematic preference MultiPartNamingMethod (IPreferences
    /// Get_MultiPartNamingMethod): 0 names the parts of a multi-part component after a dot with a
    /// letter (U1.A); any other value numbers them after a separator.
    /// </summary>
    public static class TMultiPartNamingMethod
    {
        public const int eMultiPartNaming_DotNotation = 0;
    }
}
