namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    /// <summary>
    /// Values are explicit codes with gaps, so new members need their exact number; Donut, at 25,
    /// is listed last although its value is lower than the ones before it.
    /// </summary>
    public enum SymbolType
    {
        None,
        Circle=2,
        Octagon=3,
        Cross=4,
        Square=5,
        Rectangle=6,          // this primitive uses figure_width and figure_height attributes. Same as Oblong-X
        Diamond=7,
        OblongX=11,
        OblongY=12,
        HexagonX = 15,
        HexagonY = 16,
        Triangle = 18,
        Symbol=22,
        Flash = 23,          // custom shape or draw geometry
        RoundedRect=27,      // this primitive uses figure_width and figure_height attributes
        ChamferedRect=28,    // this primitive uses figure_width and figure_height attributes
        Nsided=30,
        Donut=25,

    }
}
