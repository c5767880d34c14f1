namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    /// <summary>
    /// Path in PCB-database
    ///     Design
    ///         Net      <- Net.Next
    ///             Pins <- Net.Pin
    ///     Symbol <- Footprint.PlacedComponent
    ///         Outline   <- PlacedComponent.DrawObject
    ///             Shape <- DrawObject.GraphObject
    ///         Slides    <- PlacedComponent.NetPin
    ///             NetPin Slides.Next
    /// </summary>
    public class DrawObject : BaseObject, INext<DrawObject>
    {
        /// <summary>
        /// TagData is stored here directly because DrawObject derives from BaseObject rather than
        /// BaseTagObject.
        /// </summary>
        public DrawObject(GraphObject graphObject, uint tagData)
        {
            GraphObject = graphObject;
            TagData = tagData;
        }

        public GraphObject GraphObject { get; }

        public uint TagData { get; }

        /// <summary>
        /// Forms the component's draw-object chain walked when centres are measured.
        /// </summary>
        public DrawObject? Next { get; set; }
    }
}
