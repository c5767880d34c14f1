namespace EDP
{
    /// <summary>The page options of an output (the host's TPageOptionsRecord), as a .NET output generator reads them.</summary>
    public interface IPageOptionsRecord
    {
        /// <summary>2 is landscape.</summary>
        int GetOrientation();

        /// <summary>The paper's width and length in tenths of a millimetre.</summary>
        int GetPaperWidth();

        int GetPaperLength();
    }
}
