namespace Melnotro.Pcb.DataModel.Wrappers;

using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Edp.Interfaces;
using RT_PCB;

/// <summary>
///  MultilineTextObject Interface Definition
/// </summary>

[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]

public class MultilineText : SmartUnionObject
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public MultilineText(Text aText) : base(false , false)
    {
        // The native object must exist before InitAfterCreation_IMultilineTextImplementation can
        // bind the text to it.
        InvokeCreateImplementation();
        // A null Text is forwarded as null, so the multiline object then starts without a wrapped
        // text from the caller.
        Implementation.InitAfterCreation_IMultilineTextImplementation(aText?.Implementation);
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MultilineText() : base(false , false)
    {
        InvokeCreateImplementation();
        // Default initialisation with no text supplied; CreateTextObject can build a text later.
        Implementation.InitAfterCreation();
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    public MultilineText(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive) : base(false , false)
    {
        InvokeCreateImplementation();
        // Initialises from an existing data-model primitive instead of from a text object.
        Implementation.InitAfterCreation(aDMPrimitive);
    }

    /// <summary>
    /// Builds an empty wrapper with no native object; only CreateDefault uses it, and an
    /// implementation is attached later.
    /// </summary>
    protected MultilineText(bool dummy1 , bool dummy2) : base(false , false)
    { }

    /// <summary>
    /// Any member called before an implementation is attached reads an unset implementation field.
    /// </summary>
    internal static MultilineText CreateDefault()
        => new MultilineText(false , false);
    
	
	
	/// <summary>
	/// Gets or sets the X.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int x
	{
		// The property and the public GetProperty_X/SetProperty_X reach the same native value, so
		// either can be used.
		get
		{
			return GetProperty_X();
		}
		set
		{
			SetProperty_X(value);
		}
	}
	
	/// <summary>
	/// Gets or sets the Y.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int y
	{
		get
		{
			return GetProperty_Y();
		}
		set
		{
			SetProperty_Y(value);
		}
	}

	
	
	/// <summary>
	/// Gets whether multiline text can be resized.
	/// </summary>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool ResizeEnabled
	{
		// Read-only here; no setter for it is exposed, so whether resizing is allowed is decided
		// natively.
		get
		{
			return GetState_ResizeEnabled();
		}
	}
	
	/// <summary>
	/// Gets or sets value that indicates whether or not the multiline text is calculated as
	/// an inverted rect for subsequent updates.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool CalculateAsInvertedRect
	{
		get
		{
			return GetState_CalculateAsInvertedRect();
		}
		set
		{
			SetState_CalculateAsInvertedRect(value);
		}
	}
	
	/// <summary>
	/// Gets the wrapped text.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public Text Text
	{
		#nullable disable
		get
		{
			// GetProperty_Text maps the native text to its registered wrapper, so repeated reads
			// return the same managed object while it lives.
			return GetProperty_Text();
		}
		#nullable restore
	}
	
	/// <summary>
	/// Gets or sets the text width.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int TextWidth
	{
		get
		{
			return GetState_TextWidth();
		}
		set
		{
			SetState_TextWidth(value);
		}
	}
	
	/// <summary>
	/// Gets or sets the text height.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int TextHeight
	{
		get
		{
			return GetState_TextHeight();
		}
		set
		{
			SetState_TextHeight(value);
		}
	}
	
	/// <summary>
	/// Gets or sets the auto Position of the text.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TTextAutoposition AutoPosition
	{
		get
		{
			return GetState_AutoPosition();
		}
		set
		{
			SetState_AutoPosition(value);
		}
	}
	
	/// <summary>
	/// Gets whether the text is inverted or not.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool Inverted
	{
		get
		{
			return GetState_Inverted();
		}
	}
	
	/// <summary>
	/// Gets or sets whether the multiline text is mirrored.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool Mirror
	{
		// The getter reads GetState_Mirror while the setter calls SetState_MirrorUnion; the two go
		// to different native members.
		get
		{
			return GetState_Mirror();
		}
		set
		{
			// Setting mirror goes through the union-level setter, not a plain mirror setter.
			SetState_MirrorUnion(value);
		}
	}
	
	/// <summary>
	/// Gets the type of the text (ASCII/TrueType/BarCode).
	/// </summary>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TTextKind TextKind
	{
		// Read-only; the text kind comes from the wrapped text and cannot be changed through this
		// object.
		get
		{
			return GetState_TextKind();
		}
	}
	
	/// <summary>
	/// Gets value that determines whether the inverted rectangle is used
	/// for rendering text over a specific layer.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]	
	public bool UseInvertedRectangle
	{
		get
		{
			return GetState_UseInvertedRectangle();
		}
	}
	
	/// <summary>
	/// Gets whether text should break to fit to the set text boundaries.
	/// </summary>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool WordWrap
	{
		get
		{
			return GetState_WordWrap();
		}
	}
	
	/// <summary>
	/// Gets or sets the inverted text border.
	/// </summary>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int TTFInvBorderMargin
	{
		get
		{
			return GetState_TTFInvBorderMargin();
		}
		set
		{
			SetState_TTFInvBorderMargin(value);
		}
	}
	
	/// <summary>
	/// Gets or sets the inverted text offset.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int TTFInvTextOffset
	{
		get
		{
			return GetState_TTFInvTextOffset();
		}
		set
		{
			SetState_TTFInvTextOffset(value);
		}
	}
	
	/// <summary>
	/// Gets the minimum possible text width.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int MinTextWidth
	{
		// The minimum size is read-only and computed natively; the wrapper does not clamp
		// TextWidth to it.
		get
		{
			return GetState_MinTextWidth();
		}
	}
	
	/// <summary>
	/// Gets the minimum possible text height.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int MinTextHeight
	{
		get
		{
			return GetState_MinTextHeight();
		}
	}
	
	/// <summary>
	/// Gets or sets the text size point.
	/// </summary>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TCoordPointWrapper TextSize
	{
		get
		{
			// TCoordPointWrapper is returned as the native side gives it, with no conversion on
			// the managed side.
			return GetProperty_TextSize();
		}
		set
		{
			SetProperty_TextSize(value);
		}
	}

    /// <inheritdoc cref="Melnotro.Pcb.DataModel.Wrappers.BaseWrapper.CreateImplementation"/>
    protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
    {
        // IntPtr.Zero requests a new native multiline text object.
        implementation = NativeImplementationFactory.Instance.CreateMultilineTextImplementation(System.IntPtr.Zero);
        // Registers this instance so native references resolve back to it instead of to a new
        // wrapper.
        implementation.SetManagedWrapper(this);
        return implementation;
    }

	
	
	/// <summary>
	/// Gets the wrapped text object.
	/// </summary>
	/// <returns>
	/// wrapped text object.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public Text GetProperty_Text() =>
		GetManagedWrapper<Text> (Implementation.GetProperty_Text());



	/// <summary>
	/// Gets the text size point.
	/// </summary>
	/// <returns>
	/// size point.
	/// </returns>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TCoordPointWrapper GetProperty_TextSize() =>
		Implementation.GetProperty_TextSize();
	
	/// <summary>
	/// Sets the text size using point.
	/// </summary>
	/// <param name="aValue">
	/// size point.
	/// </param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetProperty_TextSize(TCoordPointWrapper aValue) =>
		Implementation.SetProperty_TextSize(aValue);



	/// <summary>
	/// Gets the  X-coordinate value of the multiline text.
	/// </summary>
	/// <returns>
	/// x-coordinate.
	/// </returns>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetProperty_X() =>
		Implementation.GetProperty_X();
	
	/// <summary>
	/// Sets the x-coordinate of the multiline text.
	/// </summary>
	/// <param name="aValue">
	/// x-coordinate.
	/// </param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetProperty_X(int aValue) =>
		Implementation.SetProperty_X(aValue);



	/// <summary>
	/// Gets the  y-coordinate value of the multiline text.
	/// </summary>
	/// <returns>
	/// y-coordinate.
	/// </returns>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetProperty_Y() =>
		Implementation.GetProperty_Y();
	
	/// <summary>
	/// Sets the  y-coordinate of the multiline text.
	/// </summary>
	/// <param name="aValue">
	/// y-coordinate.
	/// </param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetProperty_Y(int aValue) =>
		Implementation.SetProperty_Y(aValue);



	/// <summary>
	/// Gets the current text width of the multiline text object.
	/// </summary>
	/// <returns>
	/// text width.
	/// </returns>	
	public int GetState_TextWidth() =>
		Implementation.GetState_TextWidth();
	
	/// <summary>
	/// Sets the text width of the multiline text.
	/// </summary>
	/// <param name="aValue">
	/// text width.
	/// </param>	
	public void SetState_TextWidth(int aValue) =>
		Implementation.SetState_TextWidth(aValue);



	/// <summary>
	/// Gets the current text height of the multiline text object.
	/// </summary>
	/// <returns>
	///  text height.
	/// </returns>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetState_TextHeight() =>
		Implementation.GetState_TextHeight();
	
	/// <summary>
	/// Sets the text height of the multiline text.
	/// </summary>
	/// <param name="aValue">
	/// text height.
	/// </param>	
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetState_TextHeight(int aValue) =>
		Implementation.SetState_TextHeight(aValue);



	/// <summary>
	/// Gets the current auto position state.
	/// </summary>
	/// <returns>
	/// auto position state.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TTextAutoposition GetState_AutoPosition() =>
		Implementation.GetState_AutoPosition();
	
	/// <summary>
	/// Sets the auto position state.
	/// </summary>
	/// <param name="aValue">
	/// auto position state.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetState_AutoPosition(TTextAutoposition aValue) =>
		Implementation.SetState_AutoPosition(aValue);



	/// <summary>
	/// Gets whether the multiline text is inverted.
	/// </summary>
	/// <returns>
	/// true if inverted else false.
	/// </returns>
	public bool GetState_Inverted() =>
		Implementation.GetState_Inverted();



	/// <summary>
	/// Gets whether the multiline is mirrored.
	/// </summary>
	/// <returns>
	/// true if Mirrored else false.
	/// </returns>
	public bool GetState_Mirror() =>
		Implementation.GetState_Mirror();
	
	/// <summary>
	/// Sets the mirror value ON or OFF.
	/// </summary>
	/// <param name="aValue">
	/// true if Mirror.
	/// </param>
	public void SetState_MirrorUnion(bool aValue) =>
		Implementation.SetState_MirrorUnion(aValue);



	/// <summary>
	/// Gets whether the text of the multiline text object is ASCII, TRUETYPE or BARCODE.
	/// </summary>
	/// <returns>
	/// text kind.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public TTextKind GetState_TextKind() =>
		Implementation.GetState_TextKind();



	/// <summary>
	/// Gets whether inverted rectangle is used for rendering text over a certain layer.
	/// </summary>
	/// <returns>
	/// true if inverted rectangle used else false.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]			
	public bool GetState_UseInvertedRectangle() =>
		Implementation.GetState_UseInvertedRectangle();



	/// <summary>
	/// Gets whether the inverted text is word wrapped.
	/// </summary>
	/// <returns>
	/// true if wrap else false.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool GetState_WordWrap() =>
		Implementation.GetState_WordWrap();



	/// <summary>
	/// Gets the border used around the inverted text.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetState_TTFInvBorderMargin() =>
		Implementation.GetState_TTFInvBorderMargin();
	
	/// <summary>
	/// Sets the border used around the inverted text.
	/// </summary>
	/// <param name="aValue">
	/// inverted border margin.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetState_TTFInvBorderMargin(int aValue) =>
		Implementation.SetState_TTFInvBorderMargin(aValue);



	/// <summary>
	/// Gets the offset used to position text within it's inverted rectangle.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetState_TTFInvTextOffset() =>
		Implementation.GetState_TTFInvTextOffset();
	
	/// <summary>
	/// Sets the offset used to position text within it's inverted rectangle.
	/// </summary>
	/// <param name="aValue">
	/// inverted offset margin.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetState_TTFInvTextOffset(int aValue) =>
		Implementation.SetState_TTFInvTextOffset(aValue);



	/// <summary>
	/// Gets the minimum width the text can be resized to in Graphical editor.
	/// </summary>
	/// <returns>
	/// minimum text width.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetState_MinTextWidth() =>
		Implementation.GetState_MinTextWidth();
	
	/// <summary>
	/// Gets the minimum height the text can be resized to in Graphical editor.
	/// </summary>
	/// <returns>
	/// minimum text height.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public int GetState_MinTextHeight() =>
		Implementation.GetState_MinTextHeight();



	/// <summary>
	/// Gets if the multiline text can be resized.
	/// </summary>
	/// <returns>
	/// ResizeEnabled.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool GetState_ResizeEnabled() =>
		Implementation.GetState_ResizeEnabled();



	/// <summary>
	/// Gets whether the multie line text is calculated as an inverted rectangle for subsequent updates.
	/// </summary>
	/// <returns>
	/// CalculateAsInvertedRect.
	/// </returns>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public bool GetState_CalculateAsInvertedRect() =>
		Implementation.GetState_CalculateAsInvertedRect();
	
	/// <summary>
	/// Sets whether the multi line text must be calculated as an inverted rectangle for subsequent updates.
	/// </summary>
	/// <param name="aValue">
	/// CalculateAsInvertedRect.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetState_CalculateAsInvertedRect(bool aValue) =>
		Implementation.SetState_CalculateAsInvertedRect(aValue);



	/// <summary>
	/// Rotates the multiline text.
	/// </summary>
	/// <param name="ax">
	/// x-coordinate.
	/// </param>
	/// <param name="ay">
	/// y-coordinate.
	/// </param>
	/// <param name="rotationAngle">
	/// angle.
	/// </param>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void SetState_RotatePrimitivesAroundXY(int ax, int ay, double rotationAngle)
	{
		// The angle is passed unchanged as a double; its unit and its normalisation are decided
		// natively.
		Implementation.SetState_RotatePrimitivesAroundXY(ax, ay, rotationAngle);
	}
	
	/// <summary>
	/// Initializes multiline text object.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void Initialize()
	{
		// Initialize is a separate native step from the initialisation the constructors already
		// run.
		Implementation.Initialize();
	}
	
	/// <summary>
	/// Updates the wrapped text object.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void UpdateTextObject()
	{
		// Pushes changes from this object into the wrapped text object.
		Implementation.UpdateTextObject();
	}
	
	/// <summary>
	/// Updates the layer from text object.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void UpdateLayerFromText()
	{
		// Runs in the opposite direction to UpdateTextObject: the layer is taken from the text
		// object.
		Implementation.UpdateLayerFromText();
	}
	
	/// <summary>
	/// Replicates the text object.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void ReplicateTextObject()
	{
		Implementation.ReplicateTextObject();
	}
	
	/// <summary>
	/// Creates the text object.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void CreateTextObject()
	{
		// Builds the wrapped text natively; it is most useful after the parameterless constructor,
		// which supplies no text.
		Implementation.CreateTextObject();
	}
	
	/// <summary>
	/// Updates the text object size.
	/// </summary>
	[SupportedByRuntime(BoardType.PCBLibrary , BoardType.PCB)]
	public void UpdateSize()
	{
		// Size changes made through TextWidth, TextHeight or TextSize are only applied when this
		// is called natively, not by the setters themselves.
		Implementation.UpdateSize();
	}


    /// <summary>
    /// The cast assumes the attached implementation is the multiline text interface; an object from
    /// CreateDefault has none yet.
    /// </summary>
    internal MultilineTextObject_intf.IMultilineTextImplementation Implementation
    {
        get
        {
            return ((MultilineTextObject_intf.IMultilineTextImplementation)(implementation));
        }
    }


}
