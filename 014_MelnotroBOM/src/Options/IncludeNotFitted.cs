namespace Melnotro.BOM.Options
{
    /// <summary>
    /// Which components enter the bom by fitted state.
    /// </summary>
    public enum IncludeNotFitted
    {
        Fitted=0,
        /// <summary>
        /// Explicit values, since the setting is stored as a number.
        /// </summary>
        All=1,
        NotFitted=2,
        Replaced=3,
        /// <summary>
        /// The fitted state is not looked at.
        /// </summary>
        Ignore=4,
        // The names the engine and its proxy read the states under.
        None=Ignore,
        ShowFittedOnly=Fitted,
        ShowAll=All,
        ShowNotFittedOnly=NotFitted,
        IncludeReplacedWithDisplayed=Replaced,
        // The ActiveBOM's (002) name of the state that leaves fitting aside.
        Unmasked=Ignore
    }
}
