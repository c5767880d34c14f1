using System;



namespace Melnotro.Importers.Expedition
{
public static class METext
{
	public enum TMETextJustification
	{
    	eMETextJustifyMidMid,   //0 //Center
    	eMETextJustifyLowMid,   //1 //Bottom Center 
    	eMETextJustifyUppMid,   //2 //Top Center 
    	eMETextJustifyMidLft,   //3 //Left Center 
    	eMETextJustifyLowLft,   //4 //Bottom Left 
    	eMETextJustifyUppLft,   //5 //Top Left 
    	eMETextJustifyMidRgt,   //6 //Right Center 
    	eMETextJustifyLowRgt,   //7 //Bottom Right 
    	eMETextJustifyUppRgt    //8 //Top Right
	}

	/// <summary>
	/// Reads the justification nibble out of the attribute word. Zero attributes, or a nibble above
	/// 8, give UppLft; otherwise the nibble is cast straight to the enum, so the enum order must
	/// match the file's numbering.
	/// </summary>
	public static TMETextJustification GetMETextJustificationFromAttributes(int attributes)
	{
    	int tmpSevenBitField;

    	//Default value
    	TMETextJustification tmpMETextJustification = TMETextJustification.eMETextJustifyUppLft;

    	//Attributes equal to zero indicate the default Justification of UpperLeft
    	if (attributes == 0) 
		{ 
		return tmpMETextJustification; 
		}

    	//Move Left (clears the 16 left bits)
    	//Move Right Unsigned (right aligns the four bits of the justification field in the 32 bit int result)
    	tmpSevenBitField = attributes << 16;
    	// The unsigned shift fills with zeros, so a set top bit cannot turn the result negative.
    	// That means the lower bound of the range check can never fail.
    	tmpSevenBitField >>>=28;

    	// Nibble values 9 to 15 have no enum member and fall back to UppLft.
    	if ((tmpSevenBitField >= 0) && (tmpSevenBitField <= 8)) 
		{ 
		tmpMETextJustification = (TMETextJustification)tmpSevenBitField; 
		}

    	return tmpMETextJustification;
	}

	/// <summary>
	/// Mirroring is bit 11 of the attribute word. Shifting left by 20 moves it to bit 31, and the
	/// unsigned shift right by 31 leaves it alone as 0 or 1. For example, 0x800 gives true.
	/// </summary>
	public static bool GetMETextMirroredFromAttributes(int attributes)
	{
    	//Move Left (clears 20 left bits - those will be the left most five nibbles)
    	//Move Right Unsigned (right aligns those bits - this puts the bit we are interested at position 0)
    	return (((attributes << 20) >>> 31) != 0);
	}

	/// <summary>
	/// Moves a justified anchor point to the lower-left corner of a rectangle of the given size,
	/// with y increasing upward. LowLft has no case because the anchor is already the corner.
	/// </summary>
	public static RT_PCB.TCoordPoint ComputeRectangleLowerLeft(RT_PCB.TCoordPoint aJustifiedLoc, TMETextJustification aJustification, int aRectHeight, int aRectWidth)
	{
    	RT_PCB.TCoordPoint tmpReturnCoordPoint = aJustifiedLoc;

    	switch (aJustification)
    	{
        	case TMETextJustification.eMETextJustifyMidMid:
        	{
            	// Integer division truncates odd sizes. For example, a width of 101 moves x by 50.
            	tmpReturnCoordPoint.x -= aRectWidth / 2;
            	tmpReturnCoordPoint.y -= aRectHeight / 2;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyLowMid:
        	{
            	tmpReturnCoordPoint.x -= aRectWidth / 2;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyUppMid:
        	{
            	tmpReturnCoordPoint.x -= aRectWidth / 2;
            	tmpReturnCoordPoint.y -= aRectHeight;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyMidLft:
        	{
            	tmpReturnCoordPoint.y -= aRectHeight / 2;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyUppLft:
        	{
            	tmpReturnCoordPoint.y -= aRectHeight;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyMidRgt:
        	{
            	tmpReturnCoordPoint.x -= aRectWidth;
            	tmpReturnCoordPoint.y -= aRectHeight / 2;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyLowRgt:
        	{
            	tmpReturnCoordPoint.x -= aRectWidth;
            	break;
		    }
        	case TMETextJustification.eMETextJustifyUppRgt:
        	{
            	tmpReturnCoordPoint.x -= aRectWidth;
            	tmpReturnCoordPoint.y -= aRectHeight;
            	break;
		    }
    	}
    	return tmpReturnCoordPoint;

	}

public class TMEText : MELibBaseObj.TMELibBaseObj
{
	// Private fields.
	int fTextType;
	string fTextString;
	string fTextKeyword;
	int fTextLocationId;
	RT_PCB.TCoordPoint fLocation;
	int fRotation;
	string fFontName;
	int fHeight;
	int fWidth;
	int fStrokeWidth;
	int fAttributes;
    MELibUtils.TMECellGraphicLayer fMELayer;

	//Extracted Layout values
    TMETextJustification fMEJustify;
    Boolean fMEMirrored;

	/// <summary>
	/// Height is always the stored size. Width is the stored width only when the translated
	/// rotation is 90 or 180. Otherwise it is estimated from the character count.
	/// </summary>
	void GetMETextHeightWidth(ref int aHeight, ref int aWidth)
	{
    	/*IMPORTANT NOTE:

    	The algorithm for determining "Text" Height in Expedition is simple - just look the Size property for height.
    	But the algorithm for determining "Text" width is much more complicated. 

    	First complication is that if you specify an actual Width value for the Text in Expedition, it always gets reset 
    	to zero when the .pcb file is created. What you cannot do is reset the width value back after import to ADTP, because 
    	when the ADTP file is saved, the width value is also reset to zero. So the net result is that in ADTP the width value 
    	is always set to zero and then ADTP dervices width based on the character height and the actual number of characters 
    	used in it's proprietary internal font file. 

    	The next complication is that text that is rotated 90 or 270 degrees refers to the Width value instead of the height value
    	(because the text has been rotated 90 degrees, the height value cannot be used since this value always measures vertical). 

    	Instead the width value is used as a scaler to the character height, since it can change in ADTP even if the size does not. 
    	*/

    	//First set the default gravity, strictly based on the size value
    	aHeight = fHeight;

    	double tmpRotation = TranslateUtils.MERotationToAD(fRotation);
    	if ((tmpRotation == 90) || (tmpRotation == 180))
    	{
        	aWidth = fWidth;
    	}
    	else
    	{
        	//So far all the font files look the same - 3000 x 3189 with different characters. Eyeballing the roughly 
        	//square variable font spacing seems to max the length of the longest character string as 9 characters - 
        	//so within the font file the widths of the consonants seem to be approximately the same but the little 
        	//vowel "I" is the smallest size. 

        	//This calculation guarantees that characters will not expand beyond the target point
        	tmpRotation = (double)aHeight  * 1.0 * (double)this.TextString.Length * 1.0 * 0.94;

        	// Rounds to the nearest whole coordinate. The cast through long truncates any fraction
        	// left by the rounding mode.
        	aWidth = (int)(long)Math.Round(tmpRotation);
    	}
	}	// End of GetMETextHeightWidth

public TMEText()
{
    	fTextType = -1; 
    	fTextString = ""; 
    	fTextKeyword = ""; 
    	fTextLocationId = -1;
    	fLocation.x = 0;
    	fLocation.y = 0;
    	fRotation = 0;
    	fFontName = ""; 
    	fHeight = 0;
    	fWidth = 0;
    	fStrokeWidth = 0;
    	fAttributes = 0;
    	fMELayer = MELibUtils.TMECellGraphicLayer.eMELayerUnknown;

    	fMEJustify = TMETextJustification.eMETextJustifyUppLft;
    	fMEMirrored = false;
}


/// <summary>
/// A null source leaves the defaults from the parameterless constructor.
/// </summary>
public TMEText(TMEText aTextToCopy) : this()
{
	if (aTextToCopy != null) 
	{
    	fTextType = aTextToCopy.fTextType;
    	fTextString = aTextToCopy.fTextString;
    	fTextKeyword = aTextToCopy.fTextKeyword;
    	fTextLocationId = aTextToCopy.fTextLocationId;
    	fLocation.x = aTextToCopy.fLocation.x;
    	fLocation.y = aTextToCopy.fLocation.y;
    	fRotation = aTextToCopy.fRotation;
    	fFontName = aTextToCopy.fFontName;
    	fHeight = aTextToCopy.fHeight;
    	fWidth = aTextToCopy.fWidth;
    	fStrokeWidth = aTextToCopy.fStrokeWidth;
    	fAttributes = aTextToCopy.fAttributes;
    	fMELayer = aTextToCopy.fMELayer;

    	fMEJustify = aTextToCopy.fMEJustify;
    	fMEMirrored = aTextToCopy.fMEMirrored;
	}
}
/// <summary>
/// Builds a board text object from this label. It returns null for empty text, a location id of 0
/// or less, text type 5, a layer that maps to NoLayer, or a failed object creation.
/// </summary>
public RT_PCB.IPCB_Text Translate()
{

	int tmpAdTextHeight = 0;
	int tmpAdTextWidth = 0;
	RT_PCB.TCoordPoint tmpAdLoc;
	tmpAdLoc = new RT_PCB.TCoordPoint();
	RT_PCB.IPCB_Text tmpAdPText = null;

	if (string.IsNullOrEmpty(this.fTextString) || (TextLocationId <= 0) || (this.fTextType == 5))
	{
    	return tmpAdPText;
	}

	// Determine the Melnotro (ADTP) Legacy layer.
	PCB.V7_Layer tmpAdLegacyLayer = MELibUtils.ConvertMEGraphicLayerToADLayer(fMELayer, fAttributes);
	if (tmpAdLegacyLayer.ID == PCB.V7_Layer.NoLayer().ID)
	{
    	return tmpAdPText;
	}

	/*Now create the Melnotro Designer (ADTP) PCB Text Primitive*/

	//Create the initial text primitive
	tmpAdPText = Common.Utils.CommonUtils.PCBObjectFactory(PCB.GlobalVars.PCBServer, RT_PCB.TObjectId.eTextObject) as RT_PCB.IPCB_Text;

	//If it fails just get out 
	if (tmpAdPText == null)
	{
    	return tmpAdPText; 
	}

	// Every SetState, mirror and rotate call between here and EndModify is one modification of the
	// object.
	tmpAdPText.BeginModify();

	//figure these out before doing anything
	GetMETextHeightWidth(ref tmpAdTextHeight, ref tmpAdTextWidth);

	//Set the common properties
	tmpAdPText.SetState_TextKind(RT_PCB.TTextKind.eText_StrokeFont);
	tmpAdPText.SetState_UseTTFonts(false);
	tmpAdPText.SetState_Text(this.TextString);
	tmpAdPText.SetState_Bold(false);
	tmpAdPText.SetState_Italic(false);
	tmpAdPText.SetState_V7Layer(Melnotro.Importers.Common.Utils.V7LayerHelper.ToTV7(tmpAdLegacyLayer));
	tmpAdPText.SetState_Size(TranslateUtils.MECoordToAD(tmpAdTextHeight));
	tmpAdPText.SetState_Width(TranslateUtils.MECoordToAD(this.StrokeWidth));

	//Translate the ME Origin to the ADTP Southwest corner as default position.
	tmpAdLoc.x =  TranslateUtils.MECoordToAD(Location.x);
	tmpAdLoc.y =  TranslateUtils.MECoordToAD(Location.y);
	tmpAdPText.SetState_XLocation(tmpAdLoc.x);
	tmpAdPText.SetState_YLocation(tmpAdLoc.y);

	// Mirrors about a vertical line through the anchor x, so the anchor itself stays in place.
	if (fMEMirrored)
    	tmpAdPText.Mirror(tmpAdLoc.x, RT_PCB.TMirrorOperation.eHMirror);

	if (fRotation != 0)
    	tmpAdPText.RotateAroundXY(tmpAdLoc.x,tmpAdLoc.y,TranslateUtils.MERotationToAD(fRotation));

	// The snap point is set only when the object supports the IPCB_Text3 interface. Without it,
	// positioning relies on the mirror and rotate steps alone.
	RT_PCB.IPCB_Text3 tmpAdText_v3 = tmpAdPText as RT_PCB.IPCB_Text3; //version 3 is not in 10.3a
	if (tmpAdText_v3 != null)
	{
    	tmpAdText_v3.SetState_AdvanceSnapping(true);
    	tmpAdText_v3.SetState_SnapPointX(tmpAdLoc.x);
    	tmpAdText_v3.SetState_SnapPointY(tmpAdLoc.y);
    	tmpAdText_v3.UpdateTextPosition();
	}

	//Translate the various justifications
	//This is set *after* setting the location, in case the location is changed.
	switch (fMEJustify)
	{
    	case TMETextJustification.eMETextJustifyMidMid:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_CenterCenter);
        break;

    	case TMETextJustification.eMETextJustifyLowMid:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_BottomCenter);
        break;

    	case TMETextJustification.eMETextJustifyUppMid:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_TopCenter);
        break;

    	case TMETextJustification.eMETextJustifyMidLft:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_CenterLeft);
        break;

    	case TMETextJustification.eMETextJustifyLowLft:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_BottomLeft);
        break;

    	case TMETextJustification.eMETextJustifyUppLft:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_TopLeft);
        break;

    	case TMETextJustification.eMETextJustifyMidRgt:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_CenterRight);
        break;

    	case TMETextJustification.eMETextJustifyLowRgt:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_BottomRight);
        break;

    	case TMETextJustification.eMETextJustifyUppRgt:
        	tmpAdPText.SetState_TTFInvertedTextJustify(RT_PCB.TTextAutoposition.eAutoPos_TopRight);
        break;

	}

	tmpAdPText.EndModify();
	// Called after EndModify so the size is recomputed from the final text, font and size.
	tmpAdPText.SetState_XSizeYSize();

	return tmpAdPText;

}	// End of Translate

public int TextType
{
	get { return fTextType; }
	set { fTextType = value; }
}

public string TextString
{
	get { return fTextString; }
	set { fTextString = value; }
}

public string TextKeyword
{
	get { return fTextKeyword; }
	set { fTextKeyword = value; }
}

public int TextLocationId
{
	get { return fTextLocationId; }
	set { fTextLocationId = value; }
}

public RT_PCB.TCoordPoint Location
{
	get { return fLocation; }
	set { fLocation = value; }
}

public int Rotation
{
	get { return fRotation; }
	set { fRotation = value; }
}

public string FontName
{
	get { return fFontName; }
	set { fFontName = value; }
}

public int Height
{
	get { return fHeight; }
	set { fHeight = value; }
}

public int Width
{
	get { return fWidth; }
	set { fWidth = value; }
}

public int StrokeWidth
{
	get { return fStrokeWidth; }
	set { fStrokeWidth = value; }
}

public int Attributes
{
	get { return fAttributes; }
	set { fAttributes = value; }
}

public MELibUtils.TMECellGraphicLayer Layer
{
	get { return fMELayer; }
	set { fMELayer = value; }
}

public TMETextJustification Justification
{
	get { return fMEJustify; }
	set { fMEJustify = value; }
}

public bool Mirrored
{
	get { return fMEMirrored; }
	set { fMEMirrored = value; }
}

} //End of TMEText

} //End of METext
} //End of Namespace
