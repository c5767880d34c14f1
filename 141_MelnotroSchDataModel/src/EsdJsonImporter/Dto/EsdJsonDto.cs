namespace Melnotro.Sch.DataModel.EsdJsonImporter.Dto;

/// <summary>
/// Holds the data from the JSON document.
/// </summary>
public class EsdJsonDocument
{
    /// <summary>
    /// Gets or sets the objects from the JSON document.
    /// </summary>
    public EsdObject[] Objects { get; set; }

    /// <summary>
    ///  Gets or sets the document unique identifier.
    /// </summary>
    public string DocumentUniqueId { get; set; }
}

/// <summary>
/// Represents an object from the JSON document.
/// </summary>
public class EsdObject
{
    /// <summary>
    /// Lowercase property names mirror the JSON keys, so renaming one breaks the binding for that
    /// field.
    /// </summary>
    public string id { get; set; }
    public string type { get; set; }
    public string name { get; set; }
    /// <summary>
    /// The parent, source and target fields hold other objects' id values.
    /// </summary>
    public string parentId { get; set; }
    public string sourceId { get; set; }
    public string targetId { get; set; }
    public string uri { get; set; }
    public Graphical graphical { get; set; }
    public Pin[] pins { get; set; }
    public Implementation implementation { get; set; }
}

/// <summary>
/// Graphical information for a JSON object.
/// </summary>
public class Graphical
{
    /// <summary>
    /// All graphical values are nullable, so an absent field stays null rather than becoming zero.
    /// </summary>
    public int? index { get; set; }
    public double? x { get; set; }
    public double? y { get; set; }
    public double? width { get; set; }
    public double? height { get; set; }
    /// <summary>
    /// Only whether the value was given or not can be told apart from false here.
    /// </summary>
    public bool? relative { get; set; }
    public Styles styles { get; set; }
}

/// <summary>
/// Represents the implementation of an <see cref="EsdObject"/>.
/// </summary>
public class Implementation
{
    public string fileName { get; set; }
}

/// <summary>
/// One pin entry of an object's pins array; every field is kept as a string.
/// </summary>
public class Pin
{
    /// <summary>
    /// Gets or sets the pin number.
    /// </summary>
    public string pin { get; set; }
    /// <summary>
    /// Gets or sets the pin function.
    /// </summary>
    public string function { get; set; }
    /// <summary>
    /// Gets or sets the pin representation buffer name.
    /// </summary>
    public string name { get; set; }
    /// <summary>
    /// Gets or sets the pin direction.
    /// </summary>
    public string direction { get; set; }
    /// <summary>
    /// Gets or sets the symbolic name of the parameterized component.
    /// </summary>
    public string symbolicName { get; set; }
}

/// <summary>
/// Represents a <see cref="Graphical"/> styles from the JSON document.
/// </summary>
public class Styles
{
    /// <summary>
    /// Aspect ratio to be saved for a graphical element as a floating pointnumber
    /// For example: '1.3333333333333333'.
    /// </summary>
    public string aspectRatio { get; set; }

    /// <summary>
    /// String representing path to the original image that are saved with document.
    /// </summary>
    public string href { get; set; }

    /// <summary>
    /// Stroke color; could be named color, hex color or 'none.'.
    /// </summary>
    public string strokeColor { get; set; }

    /// <summary>
    /// Is or could be array of floating point numbers in string form
    /// with a ',' separator (for example '1.1, 2.2, 3.3').
    /// </summary>
    public object strokeDashArray { get; set; }
    /// <summary>
    /// Numeric style values stay strings and must be parsed by the reader.
    /// </summary>
    public string strokeWidth { get; set; }
    public string align { get; set; }
    public string verticalAlign { get; set; }
    public string fontFamily { get; set; }
    public string fontSize { get; set; }
    public string fontColor { get; set; }
    public string fontWeight { get; set; }
    public string fontStyle { get; set; }
    public string textDecoration { get; set; }
    public string backgroundColor { get; set; }
    public string sourceX { get; set; }
    public string sourceY { get; set; }
    public string targetX { get; set; }
    public string targetY { get; set; }
    /// <summary>
    /// This name is spelled "Maker", so the JSON key must match that spelling, unlike
    /// targetMarkerStyle.
    /// </summary>
    public string sourceMakerStyle { get; set; }
    public string targetMarkerStyle { get; set; }
    public string points { get; set; }
    public string shapeSubType { get; set; }

}
