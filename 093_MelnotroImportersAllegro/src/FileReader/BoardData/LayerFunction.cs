namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    /// <summary>
    /// Values are explicit and have gaps because they are matched to numeric codes; Silkscreen is
    /// 14, SolderMask 15, and the dielectric kinds run from 17 to 21.
    /// </summary>
    public enum LayerFunction
    {
        None,
        Conductor=1,
        Dielectric,
        Plane,
        Silkscreen =14,
        SolderMask,
        DielectricCore = 17, //DIELECTRIC:Core dielectric
        DielectricBase, //DIELECTRIC:Base dielectric
        DielectricBondPly, //DIELECTRIC:Bond ply dielectric
        DielectricAdhesive, //DIELECTRIC:Adhesive dielectric
        DielectricPrepeg, //DIELECTRIC:Prepeg dielectric
    }
}
