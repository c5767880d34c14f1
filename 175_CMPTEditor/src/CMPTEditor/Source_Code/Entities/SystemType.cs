namespace CMPTEditor.Source_Code.Entities
{
    /// <summary>
    /// The part of the component template a row of the editor's grid is saved to: an ordinary
    /// parameter (Default, or the system parameters Comment and Description), a model link of one
    /// of the four model kinds, or the component type.
    /// </summary>
    public enum SystemType
    {
        Default,
        Parameter_Comment,
        Parameter_Description,
        ModelLink_Symbol,
        ModelLink_Footprint,
        ModelLink_HarnessConnectivity,
        ModelLink_HarnessLayout,
        ComponentType
    }
}
