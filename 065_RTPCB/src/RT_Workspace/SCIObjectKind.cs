namespace RT_Workspace
{
    /// <summary>
    /// Host enum SCIObjectKind: the kinds of design objects an SCIObjectQuery asks for.
    /// </summary>
    public enum SCIObjectKind
    {
        eSCIObject_DMInterface,
        eSCIObject_ElectronicsSystemDesignNet
    }
}
