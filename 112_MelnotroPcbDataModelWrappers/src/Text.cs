/*
 * Wraps a PCB text primitive. The primitive can be plain, TrueType, inverted-rectangle, barcode or
 * multiline text, and all of its state and behaviour live in a native ITextImplementation object.
 * Every public property goes through a private GetProperty_/SetProperty_ or GetState_/SetState_
 * helper, and every helper and public method forwards to the Implementation accessor, so the
 * wrapper itself caches nothing. The public constructors call InvokeCreateImplementation before
 * any InitAfterCreation overload reads Implementation. When the native side returns another
 * implementation object, such as the multiline primitive, an output copy or rotated coordinates,
 * BaseWrapper.GetManagedWrapper maps it to a Text, Primitive or Coordinates wrapper. Wrapper
 * arguments travel the other way through their Implementation, and null is passed on as null.
 */
using Melnotro;
using Melnotro.Dxp;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Pcb.DataModel.Net;
using Melnotro.Pcb.DataModel.Net.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using BaseImplementation_intf;
using Collections;
using Common;
using Coordinates_intf;
using CoordinatesImpl;
using FastFilterExpressions;
using PcbNet.Common;
using rt_basic;
using RT_PCB;
using RuleImplementation;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Textobj_intf;
using WorkspaceImplementation;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    /// <summary>
    /// Every constructor, including the protected one, passes the constants false, false to
    /// RectangularPrimitive; the meaning of those two flags is defined by the base class.
    /// </summary>
    public class Text : RectangularPrimitive
    {
        // // Summary:
        // //     Construct a Text object from a Primitive.
        // //
        // // Parameters:
        // //   aMultilineText:
        // //     The multiline Primitive to create the Text object.
        public Text(Primitive aMultilineText)
          : base(false, false)
        {
            // Runs first so that the Implementation read on the next line sees the text
            // implementation; swapping the two lines would call the initialiser through whatever
            // the inherited field held before.
            InvokeCreateImplementation();
            // The ?. operator turns a null aMultilineText into a null implementation argument
            // instead of throwing in the wrapper; how the initialiser treats null is decided by
            // the implementation.
            Implementation.InitAfterCreation_ITextImplementation(aMultilineText?.Implementation);
        }

        // // Summary:
        // //     Construct a Text object with default initial values.
        public Text()
          : base(false, false)
        {
            // Same order as the other public constructors: create the implementation, then
            // initialise it.
            InvokeCreateImplementation();
            // The parameterless InitAfterCreation overload is used here, so any default values
            // come from the implementation rather than from this class.
            Implementation.InitAfterCreation();
        }
        // // Summary:
        // //     This constructor is used when loading a design.
        // //
        // // Parameters:
        // //   aDMPrimitive:
        // //     Reference to the Data Model Primitive interface.
        public Text(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
          : base(false, false)
        {
            // Used on the load path; the implementation is created here exactly as for a new
            // object, and only the initialiser differs.
            InvokeCreateImplementation();
            // The data model interface is passed on unwrapped and without a null check, because it
            // already has the type this InitAfterCreation overload accepts.
            Implementation.InitAfterCreation(aDMPrimitive);
        }

        /// <summary>
        /// Runs neither InvokeCreateImplementation nor any InitAfterCreation call. Both bool
        /// parameters are ignored and only give this constructor a signature distinct from the
        /// public ones, which is why base still receives constants.
        /// </summary>
        protected Text(bool dummy1, bool dummy2)
          : base(false, false)
        {
        }

        /// <summary>
        /// Builds the instance through the protected constructor, so unlike new Text() no
        /// implementation creation or initialisation step runs before the object is returned.
        /// </summary>
        internal static Text CreateDefault()
        {
            return new Text(false, false);
        }


        /// <summary>
        /// Each private GetProperty_/SetProperty_ helper from here down forwards one value to the
        /// implementation member of the same name, with no checking, clamping or caching in the
        /// wrapper; ranges and units, such as those of these inverted-rectangle sizes, are whatever
        /// the implementation enforces.
        /// </summary>
        private int GetProperty_InvRectWidth()
        {
            return Implementation.GetProperty_InvRectWidth();
        }


        private int GetProperty_InvRectHeight()
        {
           
          
            return Implementation.GetProperty_InvRectHeight();
        }

        private void SetProperty_InvRectWidth(int aValue)
        {
            Implementation.SetProperty_InvRectWidth(aValue);
        }

       
        private void SetProperty_InvRectHeight(int aValue)
        {
            Implementation.SetProperty_InvRectHeight(aValue);
        }

      
        /// <summary>
        /// TTFTextWidth and TTFTextHeight are read-write through their public properties, and each
        /// direction is a separate implementation call.
        /// </summary>
        private int GetProperty_TTFTextWidth()
        {
            return Implementation.GetProperty_TTFTextWidth();
        }

       
        private int GetProperty_TTFTextHeight()
        {
            return Implementation.GetProperty_TTFTextHeight();
        }

      
        private void SetProperty_TTFTextWidth(int aValue)
        {
            Implementation.SetProperty_TTFTextWidth(aValue);
        }

       
        private void SetProperty_TTFTextHeight(int aValue)
        {
            Implementation.SetProperty_TTFTextHeight(aValue);
        }

       
        /// <summary>
        /// The TTextAutoposition value is handed over unchanged; the matching getter sits lower
        /// down among the font and multiline getters.
        /// </summary>
        private void SetProperty_TTFInvertedTextJustify(TTextAutoposition aValue)
        {
            Implementation.SetProperty_TTFInvertedTextJustify(aValue);
        }

     
        /// <summary>
        /// XPosition and YPosition are read-only in the public API, because no SetProperty_ helper
        /// exists for either coordinate.
        /// </summary>
        private int GetProperty_XPosition()
        {
            return Implementation.GetProperty_XPosition();
        }

      
        private int GetProperty_YPosition()
        {
            return Implementation.GetProperty_YPosition();
        }

       
        /// <summary>
        /// The barcode position, extent and bit-pattern getters have no setters, so
        /// XBarCodePosition, YBarCodePosition, BarCodeXExtent, BarCodeYExtent and BarCodeBitPattern
        /// are read-only. Full width, full height, both margins and minimum width can be written
        /// through the SetProperty_ helpers further down.
        /// </summary>
        private int GetProperty_XBarCodePosition()
        {
            return Implementation.GetProperty_XBarCodePosition();
        }

     
        private int GetProperty_YBarCodePosition()
        {
            return Implementation.GetProperty_YBarCodePosition();
        }

      
        private int GetProperty_BarCodeFullWidth()
        {
            return Implementation.GetProperty_BarCodeFullWidth();
        }

        private int GetProperty_BarCodeFullHeight()
        {
            return Implementation.GetProperty_BarCodeFullHeight();
        }

       
        private int GetProperty_BarCodeXMargin()
        {
            return Implementation.GetProperty_BarCodeXMargin();
        }

     
        private int GetProperty_BarCodeYMargin()
        {
            return Implementation.GetProperty_BarCodeYMargin();
        }

  
        private int GetProperty_BarCodeXExtent()
        {
            return Implementation.GetProperty_BarCodeXExtent();
        }

       
        private int GetProperty_BarCodeYExtent()
        {
            return Implementation.GetProperty_BarCodeYExtent();
        }

    
        private int GetProperty_BarCodeMinWidth()
        {
            return Implementation.GetProperty_BarCodeMinWidth();
        }

       
        /// <summary>
        /// The bit pattern string is returned exactly as the implementation produces it; this class
        /// neither parses nor validates it.
        /// </summary>
        private string GetProperty_BarCodeBitPattern()
        {
            return Implementation.GetProperty_BarCodeBitPattern();
        }

     
        /// <summary>
        /// BarCodeKind and BarCodeRenderMode are enum values passed straight through in both
        /// directions, so any combination the enums allow reaches the implementation.
        /// </summary>
        private TBarcodeKind GetProperty_BarCodeKind()
        {
            return Implementation.GetProperty_BarCodeKind();
        }

       
        private TBarcodeRenderMode GetProperty_BarCodeRenderMode()
        {
            return Implementation.GetProperty_BarCodeRenderMode();
        }

      
        /// <summary>
        /// TextKind is exposed read-write; the setter helper appears among the barcode setters
        /// below.
        /// </summary>
        private TTextKind GetProperty_TextKind()
        {
            return Implementation.GetProperty_TextKind();
        }

      
        private bool GetProperty_BarCodeInverted()
        {
            return Implementation.GetProperty_BarCodeInverted();
        }

        private bool GetProperty_BarCodeShowText()
        {
            return Implementation.GetProperty_BarCodeShowText();
        }

    
        /// <summary>
        /// MultilineTextWidth and MultilineTextHeight are read-write. The resize-enabled flag
        /// beside them has only a getter, so MultilineTextResizeEnabled cannot be set from managed
        /// code.
        /// </summary>
        private int GetProperty_MultilineTextWidth()
        {
            return Implementation.GetProperty_MultilineTextWidth();
        }

        private int GetProperty_MultilineTextHeight()
        {
            return Implementation.GetProperty_MultilineTextHeight();
        }

        private bool GetProperty_MultilineTextResizeEnabled()
        {
            return Implementation.GetProperty_MultilineTextResizeEnabled();
        }


        /// <summary>
        /// The offset from the inverted rectangle, the inverted TrueType border and
        /// UseInvertedRectangle are three separate implementation values, each with its own getter
        /// and setter pair.
        /// </summary>
        private int GetProperty_TTFOffsetFromInvertedRect()
        {
            return Implementation.GetProperty_TTFOffsetFromInvertedRect();
        }

      
        private bool GetProperty_UseInvertedRectangle()
        {
            return Implementation.GetProperty_UseInvertedRectangle();
        }

        private int GetProperty_InvertedTTTextBorder()
        {
            return Implementation.GetProperty_InvertedTTTextBorder();
        }

        /// <summary>
        /// Current snap point. LoadedSnapPointX and LoadedSnapPointY further down are a separate
        /// pair of implementation values, so in this wrapper writing one pair does not pass through
        /// the other.
        /// </summary>
        private int GetProperty_SnapPointX()
        {
            return Implementation.GetProperty_SnapPointX();
        }

        private int GetProperty_SnapPointY()
        {
            return Implementation.GetProperty_SnapPointY();
        }

       
        /// <summary>
        /// Returns nint, which is the same type as IntPtr, so the TTFontID property returns it
        /// without conversion. The handle is carried as a raw integer, and nothing in this class
        /// frees it.
        /// </summary>
        private nint GetProperty_FontID()
        {
            return Implementation.GetProperty_FontID();
        }

        /// <summary>
        /// Barcode setters start here; each one sends the int to its implementation member in one
        /// call, so setting width and height is two independent updates.
        /// </summary>
        private void SetProperty_BarCodeFullWidth(int aValue)
        {
            Implementation.SetProperty_BarCodeFullWidth(aValue);
        }

      
        private void SetProperty_BarCodeFullHeight(int aValue)
        {
            Implementation.SetProperty_BarCodeFullHeight(aValue);
        }

       
        private void SetProperty_BarCodeXMargin(int aValue)
        {
            Implementation.SetProperty_BarCodeXMargin(aValue);
        }

       
        private void SetProperty_BarCodeYMargin(int aValue)
        {
            Implementation.SetProperty_BarCodeYMargin(aValue);
        }

    
        private void SetProperty_BarCodeMinWidth(int aValue)
        {
            Implementation.SetProperty_BarCodeMinWidth(aValue);
        }

    
        /// <summary>
        /// The new kind is forwarded alone; any recalculation of extents or bit pattern that
        /// follows from it happens, if at all, inside the implementation.
        /// </summary>
        private void SetProperty_BarCodeKind(TBarcodeKind aValue)
        {
            Implementation.SetProperty_BarCodeKind(aValue);
        }

      
        private void SetProperty_BarCodeRenderMode(TBarcodeRenderMode aValue)
        {
            Implementation.SetProperty_BarCodeRenderMode(aValue);
        }

        
        private void SetProperty_TextKind(TTextKind aValue)
        {
            Implementation.SetProperty_TextKind(aValue);
        }

        private void SetProperty_BarCodeInverted(bool aValue)
        {
            Implementation.SetProperty_BarCodeInverted(aValue);
        }

      
        private void SetProperty_BarCodeShowText(bool aValue)
        {
            Implementation.SetProperty_BarCodeShowText(aValue);
        }

      
        /// <summary>
        /// The font name string is handed over as is, including null; it is read back through
        /// GetProperty_BarCodeFontName lower down.
        /// </summary>
        private void SetProperty_BarCodeFontName(string aValue)
        {
            Implementation.SetProperty_BarCodeFontName(aValue);
        }

       
        /// <summary>
        /// TTextBorderSpaceType is forwarded as an enum value; its getter is defined among the
        /// later getters.
        /// </summary>
        private void SetProperty_BorderSpaceType(TTextBorderSpaceType aValue)
        {
            Implementation.SetProperty_BorderSpaceType(aValue);
        }

        private void SetProperty_InvertedTTTextBorder(int aValue)
        {
            Implementation.SetProperty_InvertedTTTextBorder(aValue);
        }

      
        /// <summary>
        /// SnapPointX and SnapPointY are written as two separate calls, so between them the
        /// implementation briefly holds the new X with the old Y.
        /// </summary>
        private void SetProperty_SnapPointX(int aValue)
        {
            Implementation.SetProperty_SnapPointX(aValue);
        }

        private void SetProperty_SnapPointY(int aValue)
        {
            Implementation.SetProperty_SnapPointY(aValue);
        }

       
        /// <summary>
        /// UseTTFonts is one flag read and written through two implementation calls; this wrapper
        /// keeps no local copy that could drift from it.
        /// </summary>
        private bool GetProperty_UseTTFonts()
        {
            return Implementation.GetProperty_UseTTFonts();
        }

        private void SetProperty_UseTTFonts(bool aValue)
        {
            Implementation.SetProperty_UseTTFonts(aValue);
        }

        
        private void SetProperty_UseInvertedRectangle(bool aValue)
        {
            Implementation.SetProperty_UseInvertedRectangle(aValue);
        }


   
        private void SetProperty_TTFOffsetFromInvertedRect(int aValue)
        {
            Implementation.SetProperty_TTFOffsetFromInvertedRect(aValue);
        }


        /// <summary>
        /// Inverted is written here and read through GetProperty_Inverted among the font getters
        /// below; UseInvertedRectangle and BlockInvRect are separate flags with their own helpers.
        /// </summary>
        private void SetProperty_Inverted(bool aValue)
        {
            Implementation.SetProperty_Inverted(aValue);
        }


        /// <summary>
        /// Overrides the base class hook. It asks the native factory for a text implementation,
        /// passing IntPtr.Zero as the only argument, and stores the result in the inherited
        /// implementation field that the Implementation accessor casts. It then hands this wrapper
        /// to that object with SetManagedWrapper, pairing the native object with this wrapper, and
        /// returns the same object as IBaseImplementation.
        /// </summary>
        protected override IBaseImplementation CreateImplementation()
        {
            implementation = NativeImplementationFactory.Instance.CreateTextImplementation(IntPtr.Zero);
            implementation.SetManagedWrapper((object)this);
            return (IBaseImplementation)implementation;
        }


        /// <summary>
        /// Separate from CheckMultilineText further down: each calls its own implementation method,
        /// and this wrapper imposes no order between them.
        /// </summary>
        public void CheckMultilineTextCreated()
        {
            Implementation.CheckMultilineTextCreated();
        }


        /// <summary>
        /// Forwards directly; the NeedInvalidateMultiline state property is a separate value, and
        /// this call does not touch it in the wrapper.
        /// </summary>
        public void InvalidateMultilineText()
        {
            Implementation.InvalidateMultilineText();
        }

  

        /// <summary>
        /// CharSet travels as a single byte in both directions, so values are limited to 0 to 255
        /// by the C# type alone.
        /// </summary>
        private byte GetProperty_CharSet()
        {
            return Implementation.GetProperty_CharSet();
        }

        /// <summary>
        /// The polygon-valid flag is readable and writable from outside, so callers can set it
        /// directly rather than only through implementation logic.
        /// </summary>
        private bool GetProperty_IsPolygonValid()
        {
            return Implementation.GetProperty_IsPolygonValid();
        }

        private int GetProperty_LoadedSnapPointX()
        {
           
            return Implementation.GetProperty_LoadedSnapPointX();
        }

      
        private int GetProperty_LoadedSnapPointY()
        {
            return Implementation.GetProperty_LoadedSnapPointY();
        }

        private int GetProperty_MaxCoordPerPixel()
        {
            return Implementation.GetProperty_MaxCoordPerPixel();
        }

     
        /// <summary>
        /// RawText is distinct from the Text property exposed as TextValue. GetDisplayText,
        /// GetUnquotedText, GetState_String and GetState_ConvertedString are further routes to the
        /// text, and the wrapper does not relate any of them.
        /// </summary>
        private string GetProperty_RawText()
        {
            return Implementation.GetProperty_RawText();
        }

      
        /// <summary>
        /// The save index is an int exposed read-write, so loading and saving code can set it
        /// directly.
        /// </summary>
        private int GetProperty_WideStringIndexForSave()
        {
            return Implementation.GetProperty_WideStringIndexForSave();
        }

        /// <summary>
        /// Lower-case x and y are separate from XPosition, YPosition and both snap point pairs, and
        /// unlike XPosition and YPosition they can also be set.
        /// </summary>
        private int GetProperty_x()
        {
            return Implementation.GetProperty_x();
        }


        private int GetProperty_y()
        {
            return Implementation.GetProperty_y();
        }


        /// <summary>
        /// Bold and FBold are two distinct implementation properties, each with its own getter,
        /// setter and public property.
        /// </summary>
        private bool GetProperty_Bold()
        {
            return Implementation.GetProperty_Bold();
        }

        private bool GetProperty_FBold()
        {
            return Implementation.GetProperty_FBold();
        }


        private string GetProperty_FontName()
        {
            return Implementation.GetProperty_FontName();
        }

        private bool GetProperty_Inverted()
        {
            return Implementation.GetProperty_Inverted();
        }

        private bool GetProperty_Italic()
        {
            return Implementation.GetProperty_Italic();
        }

        private bool GetProperty_Mirror()
        {
            return Implementation.GetProperty_Mirror();
        }

        private int GetProperty_Size()
        {
            return Implementation.GetProperty_Size();
        }

        private int GetProperty_Width()
        {
            return Implementation.GetProperty_Width();
        }

        private bool GetProperty_Multiline()
        {
            return Implementation.GetProperty_Multiline();
        }

        private bool GetProperty_WordWrap()
        {
            return Implementation.GetProperty_WordWrap();
        }


        private string GetProperty_Text()
        {
            return Implementation.GetProperty_Text();
        }


       
        /// <summary>
        /// Font is a short, separate from the FontName string and from the TTFontID and
        /// StoredFontID handles.
        /// </summary>
        private short GetProperty_Font()
        {
            return Implementation.GetProperty_Font();
        }

      
        /// <summary>
        /// The TSize returned here backs the read-only InvertedRectSize. It is a separate
        /// implementation property from the settable InvRectWidth and InvRectHeight integers.
        /// </summary>
        private TSize GetProperty_TTFInvertedRectSize()
        {
            return Implementation.GetProperty_TTFInvertedRectSize();
        }

      
        private TTextAutoposition GetProperty_TTFInvertedTextJustify()
        {
            return Implementation.GetProperty_TTFInvertedTextJustify();
        }

     
        /// <summary>
        /// Unlike CanBeMultiline below, this capability flag has a setter as well.
        /// </summary>
        private bool GetProperty_CanEditMultilineRectSize()
        {
            return Implementation.GetProperty_CanEditMultilineRectSize();
        }

      
        /// <summary>
        /// Read-only: there is no SetProperty_CanBeMultiline, so the CanBeMultiline property has
        /// only a getter.
        /// </summary>
        private bool GetProperty_CanBeMultiline()
        {
            return Implementation.GetProperty_CanBeMultiline();
        }

        private string GetProperty_BarCodeFontName()
        {
            return Implementation.GetProperty_BarCodeFontName();
        }

        /// <summary>
        /// AdvanceMode, AdvanceSnapping and the two AdvanceJustification values are independent
        /// read-write implementation properties.
        /// </summary>
        private bool GetProperty_AdvanceMode()
        {
            return Implementation.GetProperty_AdvanceMode();
        }

    
        private TTextBorderSpaceType GetProperty_BorderSpaceType()
        {
            return Implementation.GetProperty_BorderSpaceType();
        }

    
        /// <summary>
        /// InModifyState can only be read from the wrapper; whatever enters or leaves that state
        /// does so inside the implementation.
        /// </summary>
        private bool GetProperty_InModifyState()
        {
            return Implementation.GetProperty_InModifyState();
        }

        private bool GetProperty_IsMultilineValid()
        {
            return Implementation.GetProperty_IsMultilineValid();
        }

        private bool GetProperty_IsSubstring()
        {
            return Implementation.GetProperty_IsSubstring();
        }

      
        /// <summary>
        /// TRect is returned as given by the implementation, and the setter sends a whole TRect
        /// back, so changing one edge means writing the full rectangle.
        /// </summary>
        private TRect GetProperty_MultilineCustomOffset()
        {   
            return Implementation.GetProperty_MultilineCustomOffset();
        }

       
        /// <summary>
        /// The implementation's multiline object is cast to IBaseImplementation and mapped to a
        /// Primitive wrapper, so the result is typed as Primitive, not Text. GetState_MultilineText
        /// below reaches the multiline object through a different implementation call.
        /// </summary>
        private Primitive GetProperty_MultilineText()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>((IBaseImplementation)Implementation.GetProperty_MultilineText());
        }

      
        private bool GetProperty_AdvanceSnapping()
        {
            return Implementation.GetProperty_AdvanceSnapping();
        }

    
        private int GetProperty_AdvanceJustificationX()
        {
            return Implementation.GetProperty_AdvanceJustificationX();
        }

      
        private int GetProperty_AdvanceJustificationY()
        {
            return Implementation.GetProperty_AdvanceJustificationY();
        }

     
        /// <summary>
        /// The two cached VCS strings are plain read-write strings in this wrapper; when they are
        /// refreshed is handled by the UpdateCached... methods, not here.
        /// </summary>
        private string GetProperty_CachedVCSPrjFolderRevNumSpecialString()
        {
            return Implementation.GetProperty_CachedVCSPrjFolderRevNumSpecialString();
        }

     
        private string GetProperty_CachedVCSRevNumSpecialString()
        {
            return Implementation.GetProperty_CachedVCSRevNumSpecialString();
        }

        /// <summary>
        /// This flag is exposed read-write, and the special-string queries further down are
        /// forwarded without consulting it in the wrapper.
        /// </summary>
        private bool GetProperty_DisableSpecialStringConversion()
        {
            return Implementation.GetProperty_DisableSpecialStringConversion();
        }

        private void SetProperty_CharSet(byte aValue)
        {
            Implementation.SetProperty_CharSet(aValue);
        }

       
        private void SetProperty_IsPolygonValid(bool aValue)
        {
            Implementation.SetProperty_IsPolygonValid(aValue);
        }

        
        private void SetProperty_LoadedSnapPointX(int aValue)
        {
            Implementation.SetProperty_LoadedSnapPointX(aValue);
        }

     
        private void SetProperty_LoadedSnapPointY(int aValue)
        {
            Implementation.SetProperty_LoadedSnapPointY(aValue);
        }

     
        private void SetProperty_MaxCoordPerPixel(int aValue)
        {
            Implementation.SetProperty_MaxCoordPerPixel(aValue);
        }

     
        /// <summary>
        /// Writes RawText only; the Text property exposed as TextValue is set through
        /// SetProperty_Text.
        /// </summary>
        private void SetProperty_RawText(string aValue)
        {
          
            Implementation.SetProperty_RawText(aValue);
        }

      
        private void SetProperty_WideStringIndexForSave(int aValue)
        {
            Implementation.SetProperty_WideStringIndexForSave(aValue);
        }

    
        /// <summary>
        /// Like the other setters, x and y are written separately, so moving both coordinates takes
        /// two implementation calls.
        /// </summary>
        private void SetProperty_x(int aValue)
        {
            Implementation.SetProperty_x(aValue);
        }
       
        private void SetProperty_y(int aValue)
        {
            Implementation.SetProperty_y(aValue);
        }

   
        private void SetProperty_Bold(bool aValue)
        {
            Implementation.SetProperty_Bold(aValue);
        }

      
        /// <summary>
        /// FBold is written independently of Bold; the wrapper does not keep the two in step.
        /// </summary>
        private void SetProperty_FBold(bool aValue)
        {
            Implementation.SetProperty_FBold(aValue);
        }

      
        private void SetProperty_FontName(string aValue)
        {
            Implementation.SetProperty_FontName(aValue);
        }

       
        private void SetProperty_Italic(bool aValue)
        {
            Implementation.SetProperty_Italic(aValue);
        }

      
        private void SetProperty_Mirror(bool aValue)
        {
            Implementation.SetProperty_Mirror(aValue);
        }

       
        private void SetProperty_Size(int aValue)
        {
            Implementation.SetProperty_Size(aValue);
        }

      
        private void SetProperty_Width(int aValue)
        {
            Implementation.SetProperty_Width(aValue);
        }


        /// <summary>
        /// Multiline and MultilineDirect go through different implementation calls. Only Multiline
        /// can be read back, so MultilineDirect is a write-only property.
        /// </summary>
        private void SetProperty_Multiline(bool aValue)
        {
            Implementation.SetProperty_Multiline(aValue);
        }
     
        private void SetProperty_Text(string aValue)
        {
           
            Implementation.SetProperty_Text(aValue);
        }

      
        private void SetProperty_Font(short aValue)
        {
            Implementation.SetProperty_Font(aValue);
        }

       
        private void SetProperty_CanEditMultilineRectSize(bool aValue)
        {
            Implementation.SetProperty_CanEditMultilineRectSize(aValue);
        }

      
        /// <summary>
        /// MultilineTextHeight and MultilineTextWidth are written one at a time; the wrapper does
        /// not check MultilineTextResizeEnabled or CanEditMultilineRectSize first.
        /// </summary>
        private void SetProperty_MultilineTextHeight(int aValue)
        {
            Implementation.SetProperty_MultilineTextHeight(aValue);
        }

      
        private void SetProperty_MultilineTextWidth(int aValue)
        {
            Implementation.SetProperty_MultilineTextWidth(aValue);
        }

      
        private void SetProperty_AdvanceMode(bool aValue)
        {
            Implementation.SetProperty_AdvanceMode(aValue);
        }

        private void SetProperty_IsMultilineValid(bool aValue)
        {
            Implementation.SetProperty_IsMultilineValid(aValue);
        }

        private void SetProperty_IsSubstring(bool aValue)
        {
            Implementation.SetProperty_IsSubstring(aValue);
        }

    
        /// <summary>
        /// The whole TRect is forwarded by value.
        /// </summary>
        private void SetProperty_MultilineCustomOffset(TRect aValue)
        {
            Implementation.SetProperty_MultilineCustomOffset(aValue);
        }


        private void SetProperty_AdvanceSnapping(bool aValue)
        {
            Implementation.SetProperty_AdvanceSnapping(aValue);
        }

       
        private void SetProperty_AdvanceJustificationX(int aValue)
        {
            Implementation.SetProperty_AdvanceJustificationX(aValue);
        }

     
        private void SetProperty_AdvanceJustificationY(int aValue)
        {
            Implementation.SetProperty_AdvanceJustificationY(aValue);
        }

       
        private void SetProperty_DisableSpecialStringConversion(bool aValue)
        {
            Implementation.SetProperty_DisableSpecialStringConversion(aValue);
        }

      
        private void SetProperty_CachedVCSRevNumSpecialString(string aValue)
        {
            Implementation.SetProperty_CachedVCSRevNumSpecialString(aValue);
        }

    
        private void SetProperty_CachedVCSPrjFolderRevNumSpecialString(string aValue)
        {
            Implementation.SetProperty_CachedVCSPrjFolderRevNumSpecialString(aValue);
        }

      
        /// <summary>
        /// Reads the multiline object through the state accessor rather than the property accessor
        /// used by MultilinePrim, and maps the result to a Primitive wrapper on each call.
        /// </summary>
        private Primitive GetState_MultilineText()
        {
            return BaseWrapper.GetManagedWrapper<Primitive>((IBaseImplementation)Implementation.GetState_MultilineText());
        }

      
        /// <summary>
        /// Unwraps the Primitive to its implementation. A null value reaches the implementation as
        /// null instead of throwing in the wrapper.
        /// </summary>
        private void SetState_MultilineText(Primitive value)
        {
            Implementation.SetState_MultilineText(value?.Implementation);
        }

        
        /// <summary>
        /// BlockInvRect is a separate flag from Inverted and UseInvertedRectangle, with its own
        /// getter and setter.
        /// </summary>
        private bool GetProperty_BlockInvRect()
        {
            return Implementation.GetProperty_BlockInvRect();
        }

        private void SetProperty_BlockInvRect(bool value)
        {
            Implementation.SetProperty_BlockInvRect(value);
        }

      
        /// <summary>
        /// StoredFontID is a second handle beside FontID and, unlike TTFontID, it can be set;
        /// ResetStoredFontID further down is a separate method call.
        /// </summary>
        private nint GetProperty_StoredFontID()
        {
            return Implementation.GetProperty_StoredFontID();
        }

        private void SetProperty_StoredFontID(nint value)
        {
            Implementation.SetProperty_StoredFontID(value);
        }

       
        private bool GetProperty_UseTextAlighmentBySnappingPoint()
        {
            return Implementation.GetProperty_UseTextAlighmentBySnappingPoint();
        }

       
        private void SetProperty_UseTextAlighmentBySnappingPoint(bool value)
        {
            Implementation.SetProperty_UseTextAlighmentBySnappingPoint(value);
        }

        /// <summary>
        /// WordWrap's getter is defined among the earlier getters; its setter is here.
        /// </summary>
        private void SetProperty_WordWrap(bool value)
        {

            Implementation.SetProperty_WordWrap(value);
        }

        private void SetProperty_MultilineDirect(bool value)
        {

            Implementation.SetProperty_MultilineDirect(value);
        }

     
        /// <summary>
        /// The ExtConverter state is a separate get/set pair from the converter passed to
        /// BeginOutputGeneration, and the wrapper copies neither into the other.
        /// </summary>
        private IPCB_OutputConverter GetState_ExtConverter()
        {
            return Implementation.GetState_ExtConverter();
        }

       
        private void SetState_ExtConverter(IPCB_OutputConverter value)
        {
            Implementation.SetState_ExtConverter(value);
        }

        
        /// <summary>
        /// NeedInvalidateMultiline is only stored and read through the implementation;
        /// InvalidateMultilineText does not consult it in the wrapper.
        /// </summary>
        private bool GetState_NeedInvalidateMultiline()
        {
            return Implementation.GetState_NeedInvalidateMultiline();
        }

       
        private void SetState_NeedInvalidateMultiline(bool value)
        {
            Implementation.SetState_NeedInvalidateMultiline(value);
        }


        /// <summary>
        /// TCoordPointWrapper already has the wrapper type, so it is returned and accepted as is,
        /// without a GetManagedWrapper lookup.
        /// </summary>
        private TCoordPointWrapper GetState_SavedJustificationPoint()
        {
            return Implementation.GetState_SavedJustificationPoint();
        }

       
        private void SetState_SavedJustificationPoint(TCoordPointWrapper value)
        {
            Implementation.SetState_SavedJustificationPoint(value);
        }

        /// <summary>
        /// The getter and setter call two differently named implementation members,
        /// GetState_SimpleReplicate and SetSetate_SimpleReplicate, which the SimpleReplicate
        /// property joins.
        /// </summary>
        private bool GetState_SimpleReplicate()
        {
            return Implementation.GetState_SimpleReplicate();
        }

        private void SetSetate_SimpleReplicate(bool value)
        {
            Implementation.SetSetate_SimpleReplicate(value);
        }


        /// <summary>
        /// Looked up with GetManagedWrapper&lt;Text&gt;, so the result is typed as Text, unlike the
        /// multiline getters that return Primitive.
        /// </summary>
        private Text GetState_OriginOutputText()
        {
            return BaseWrapper.GetManagedWrapper<Text>((IBaseImplementation)Implementation.GetState_OriginOutputText());
        }

      
        /// <summary>
        /// Unwraps the Text to its implementation, and a null value passes through as null.
        /// </summary>
        private void SetState_OriginOutputText(Text value)
        {
            Implementation.SetState_OriginOutputText(value?.Implementation);
        }


        /// <summary>
        /// The state string is public as a pair of methods rather than as a property;
        /// GetState_ConvertedString below is a separate read, and the wrapper derives neither from
        /// this value.
        /// </summary>
        public void SetState_String(string s)
        {
            Implementation.SetState_String(s);
        }
      
        public string GetState_String()
        {
            return Implementation.GetState_String();
        }

       
        public string GetState_ConvertedString()
        {
            return Implementation.GetState_ConvertedString();
        }


        /// <summary>
        /// Unwraps coordinates, with null becoming null, and lets the implementation read and
        /// possibly replace that implementation by ref. It then reassigns the caller's variable to
        /// the wrapper for whatever came back, so the caller may end up holding a different
        /// Coordinates object than the one passed in.
        /// </summary>
        public bool GetRotatedBRCoordinates(ref Coordinates coordinates)
        {
            ICoordinatesImplementation b = coordinates?.Implementation;
            
           bool i = Implementation.GetRotatedBRCoordinates(ref b);
  
            // Runs whatever the implementation returned, so the ref argument is updated even when
            // the result is false. The bool is returned only after this reassignment.
            coordinates = BaseWrapper.GetManagedWrapper<Coordinates>((IBaseImplementation)b);
            return i;
        }

        /// <summary>
        /// Returns the implementation's TCoordPointWrapper directly; it has the same type that
        /// RestoreJustificationCenter and SavedJustificationPoint use.
        /// </summary>
        public TCoordPointWrapper Getstate_JustifyCenter()
        {
            return Implementation.Getstate_JustifyCenter();
        }

        /// <summary>
        /// The ref ints are passed to the implementation as they are, so callers must initialise
        /// them first, as C# requires for ref, and read the results from the same variables
        /// afterwards.
        /// </summary>
        public void Getstate_RotationCenter(ref int pntX, ref int pntY)
        {
            Implementation.Getstate_RotationCenter(ref pntX, ref pntY);
        }

        public void GetState_RotationCorner(ref int pntX, ref int pntY)
        {
            Implementation.GetState_RotationCorner(ref pntX, ref pntY);
        }

        /// <summary>
        /// Three overloads fill one, two or three points through ref pairs, and each forwards to
        /// the implementation overload with the same number of arguments.
        /// </summary>
        public void Getstate_RotationHandle(ref int pntX, ref int pntY)
        {
            Implementation.Getstate_RotationHandle(ref pntX, ref pntY);
        }

        public void Getstate_RotationHandle(ref int pntX, ref int pntY, ref int pnt1X, ref int pnt1Y)
        {
            Implementation.Getstate_RotationHandle(ref pntX, ref pntY, ref pnt1X, ref pnt1Y);
        }

        public void Getstate_RotationHandle(ref int pntX, ref int pntY, ref int pnt1X, ref int pnt1Y, ref int pnt2X, ref int pnt2Y)
        {
            Implementation.Getstate_RotationHandle(ref pntX, ref pntY, ref pnt1X, ref pnt1Y, ref pnt2X, ref pnt2Y);
        }

        /// <summary>
        /// Same ref convention as the rotation getters: the caller supplies both variables and
        /// receives the corner in them.
        /// </summary>
        public void GetState_LBCorner(ref int pntX, ref int pntY)
        {
            Implementation.GetState_LBCorner(ref pntX, ref pntY);
        }

        /// <summary>
        /// Physical bounding rectangle, GetActualTextBr and CalculateTTFBR are three separate
        /// implementation calls; this wrapper does not derive any one of them from another.
        /// </summary>
        public TCoordRectWrapper Get_PhysicalBoundingRectangle()
        {
            return Implementation.Get_PhysicalBoundingRectangle();
        }

        /// <summary>
        /// IsDesignator and IsDesignatorSpecialString, and likewise IsComment and
        /// IsCommentSpecialString, are separate implementation queries with no combining logic
        /// here.
        /// </summary>
        public bool IsDesignator()
        {
            return Implementation.IsDesignator();
        }

        public bool IsComment()
        {
            return Implementation.IsComment();
        }

        public bool IsDesignatorSpecialString()
        {
            return Implementation.IsDesignatorSpecialString();
        }

        public bool IsCommentSpecialString()
        {
            return Implementation.IsCommentSpecialString();
        }

        /// <summary>
        /// Forwarded query; ConvertSpecialStringNeeded, GetStringConvertSpecial and the
        /// DisableSpecialStringConversion flag are separate calls that the wrapper does not chain.
        /// </summary>
        public bool HasSpecialStrings()
        {
            return Implementation.HasSpecialStrings();
        }


        /// <summary>
        /// The only virtual method this class declares, so a derived wrapper can replace this
        /// query; CreateImplementation is an override, and every other method here is non-virtual.
        /// </summary>
        public virtual bool InAutoDimension()
        {
            return Implementation.InAutoDimension();
        }


        /// <summary>
        /// The checked and _Unchecked display string methods call two different implementation
        /// members, and the wrapper adds no check of its own to either.
        /// </summary>
        public string GetDesignatorDisplayString()
        {
            return Implementation.GetDesignatorDisplayString();
        }

        public string GetDesignatorDisplayString_Unchecked()
        {
            return Implementation.GetDesignatorDisplayString_Unchecked();
        }

        public bool ConvertSpecialStringNeeded()
        {
            return Implementation.ConvertSpecialStringNeeded();
        }

        public bool FontStatesIdentical()
        {
            return Implementation.FontStatesIdentical();
        }

        public string GetStringConvertSpecial()
        {
            return Implementation.GetStringConvertSpecial();
        }

        /// <summary>
        /// The revision-number update and project-folder update are independent calls; the cached
        /// strings they maintain are read through CachedVCSRevNumSpecString and
        /// CachedVCSPrjFolderRevNumSpecString.
        /// </summary>
        public void UpdateCachedVCSRevisionNumberIfNeeded()
        {
            Implementation.UpdateCachedVCSRevisionNumberIfNeeded();
        }

        public void UpdateCachedVCSPrjFolderRevisionNumberIfNeeded()
        {
            Implementation.UpdateCachedVCSPrjFolderRevisionNumberIfNeeded();
        }

        /// <summary>
        /// The ref overload lets the implementation write variantString as well as return the flag,
        /// so the caller's string may change; the parameterless overload returns only the flag.
        /// </summary>
        public bool UnderVariantInfluence(ref string variantString)
        {
            return Implementation.UnderVariantInfluence(ref variantString);
        }

        public bool UnderVariantInfluence()
        {
            return Implementation.UnderVariantInfluence();
        }

        /// <summary>
        /// Sets the variant string directly; whether UnderVariantInfluence reflects it afterwards
        /// depends on the implementation.
        /// </summary>
        public void SetVariantString(string aString)
        {
            Implementation.SetVariantString(aString);
        }

        /// <summary>
        /// When aInvalidate is omitted, false is passed.
        /// </summary>
        public void MapRectCoordsToMultiline(bool aInvalidate = false)
        {
            Implementation.MapRectCoordsToMultiline(aInvalidate);
        }

        /// <summary>
        /// lx, ly, hx and hy are ref, so the implementation can read and write all four in this
        /// order; UpdateRectCoords below takes the same four values by value in the same order.
        /// </summary>
        public void CalculateTTFBR(ref int lx, ref int ly, ref int hx, ref int hy)
        {
            Implementation.CalculateTTFBR(ref lx, ref ly, ref hx, ref hy);
        }

        public void UpdateRectCoords(int lx, int ly, int hx, int hy)
        {
            Implementation.UpdateRectCoords(lx, ly, hx, hy);
        }

        /// <summary>
        /// Forwarded as a single call; any change to Multiline, UseInvertedRectangle or related
        /// values is made by the implementation, not by this wrapper.
        /// </summary>
        public void ConvertOldInvertedTextToMultiline()
        {
            Implementation.ConvertOldInvertedTextToMultiline();
        }

        public void LayerChanged()
        {
            Implementation.LayerChanged();
        }

        /// <summary>
        /// aList is typed as object and passed through without any type check in the wrapper.
        /// </summary>
        public void BeginOutputGeneration(IPCB_OutputConverter aConverter, object aList)
        {
            Implementation.BeginOutputGeneration(aConverter, aList);
        }

        /// <summary>
        /// The out overload declares a local for the implementation, lets the implementation assign
        /// it, and maps it to a Text wrapper, so aOutputCopy is assigned on every normal return, as
        /// C# requires for out.
        /// </summary>
        public void BeginOutputGeneration(IPCB_OutputConverter aConverter, out Text aOutputCopy)
        {
            ITextImplementation b;
            Implementation.BeginOutputGeneration(aConverter, out b);
            aOutputCopy = BaseWrapper.GetManagedWrapper<Text>((IBaseImplementation)b);
        }

       
        /// <summary>
        /// This wrapper keeps no record of an open output generation, so matching
        /// BeginOutputGeneration and EndOutputGeneration calls is left to callers and the
        /// implementation.
        /// </summary>
        public void EndOutputGeneration()
        {
            Implementation.EndOutputGeneration();
        }

        
        public void CheckMultilineText()
        {
            Implementation.CheckMultilineText();
        }

        
        /// <summary>
        /// Forwarded as a single call that updates text and position together inside the
        /// implementation.
        /// </summary>
        public void UpdateTextAndPosition()
        {
            Implementation.UpdateTextAndPosition();
        }

        
        /// <summary>
        /// Forwarded as a single call; the load-path constructor does not invoke it.
        /// </summary>
        public void JustificationAfterLoad()
        {
            Implementation.JustificationAfterLoad();
        }

        
        /// <summary>
        /// Display text and unquoted text come from two separate implementation calls; neither is
        /// stored in the wrapper.
        /// </summary>
        public string GetDisplayText()
        {
            return Implementation.GetDisplayText();
        }

        
        public string GetUnquotedText()
        {
            return Implementation.GetUnquotedText();
        }

        
        /// <summary>
        /// When aPushState is omitted, false is passed. The wrapper holds no pushed state of its
        /// own, so PushJustificationCenter, RepositionAfterPush and RestoreJustificationCenter
        /// interact only inside the implementation.
        /// </summary>
        public void PushJustificationCenter(bool aPushState = false)
        {
            Implementation.PushJustificationCenter(aPushState);
        }

      
        public void RepositionAfterPush()
        {
            Implementation.RepositionAfterPush();
        }

       
        /// <summary>
        /// Takes an explicit TCoordPointWrapper, the same type that SavedJustificationPoint and
        /// Getstate_JustifyCenter return, rather than popping a stored point in the wrapper.
        /// </summary>
        public void RestoreJustificationCenter(TCoordPointWrapper aPoint)
        {
            Implementation.RestoreJustificationCenter(aPoint);
        }

      
        public TCoordRectWrapper GetActualTextBr()
        {
            return Implementation.GetActualTextBr();
        }

        /// <summary>
        /// As with the justification methods, the saved font coordinates live in the
        /// implementation; the wrapper only issues the save and restore calls.
        /// </summary>
        public void SaveFontCoords()
        {
            Implementation.SaveFontCoords();
        }

        public void RestoreFontCoords()
        {
            Implementation.RestoreFontCoords();
        }

        public void ResetStoredFontID()
        {
            Implementation.ResetStoredFontID();
        }


        //属性
        public string TextValue
        {
            // TextValue is the public name for the implementation's Text property; it is distinct
            // from RawText and from the state string set by SetState_String.
            get
            {
                return GetProperty_Text();
            }
            set
            {
                SetProperty_Text(value);
            }
        }

        /// <summary>
        /// Font is a short value, separate from FontName and from the TTFontID and StoredFontID
        /// handles.
        /// </summary>
        public short Font
        {
            get
            {
                return GetProperty_Font();
            }
            set
            {
                SetProperty_Font(value);
            }
        }

        public string FontName
        {
            get
            {
                return GetProperty_FontName();
            }
            set
            {
                SetProperty_FontName(value);
            }
        }

        public bool Bold
        {
            get
            {
                return GetProperty_Bold();
            }
            set
            {
                SetProperty_Bold(value);
            }
        }

        /// <summary>
        /// FBold is exposed alongside Bold as an independent property.
        /// </summary>
        public bool FBold
        {
            get
            {
                return GetProperty_FBold();
            }
            set
            {
                SetProperty_FBold(value);
            }
        }
        public bool Italic
        {
            get
            {
                return GetProperty_Italic();
            }
            set
            {
                SetProperty_Italic(value);
            }
        }

        /// <summary>
        /// Size and Width are plain ints passed through unchanged; any range limits are enforced by
        /// the implementation.
        /// </summary>
        public int Size
        {
            get
            {
                return GetProperty_Size();
            }
            set
            {
                SetProperty_Size(value);
            }
        }

        public int Width
        {
            get
            {
                return GetProperty_Width();
            }
            set
            {
                SetProperty_Width(value);
            }
        }

        public bool Mirror
        {
            get
            {
                return GetProperty_Mirror();
            }
            set
            {
                SetProperty_Mirror(value);
            }
        }

        public bool Inverted
        {
            get
            {
                return GetProperty_Inverted();
            }
            set
            {
                SetProperty_Inverted(value);
            }
        }

        //TTFontID 和 InvertedRectSize 只读
        public IntPtr TTFontID
        {
            get
            {
                return GetProperty_FontID();
            }
        }

        public TSize InvertedRectSize
        {
            get
            {
                return GetProperty_TTFInvertedRectSize();
            }
        }

        public int TTFTextWidth
        {
            get
            {
                return GetProperty_TTFTextWidth();
            }
            set
            {
                SetProperty_TTFTextWidth(value);
            }
        }

        public int TTFTextHeight
        {
            get
            {
                return GetProperty_TTFTextHeight();
            }
            set
            {
                SetProperty_TTFTextHeight(value);
            }
        }

        /// <summary>
        /// InvRectWidth and InvRectHeight are settable, while InvertedRectSize above reads a
        /// separate TSize property.
        /// </summary>
        public int InvRectWidth
        {
            get
            {
                return GetProperty_InvRectWidth();
            }
            set
            {
                SetProperty_InvRectWidth(value);
            }
        }

        public int InvRectHeight
        {
            get
            {
                return GetProperty_InvRectHeight();
            }
            set
            {
                SetProperty_InvRectHeight(value);
            }
        }

        public bool UseInvertedRectangle
        {
            get
            {
                return GetProperty_UseInvertedRectangle();
            }
            set
            {
                SetProperty_UseInvertedRectangle(value);
            }
        }

        public TTextAutoposition TTFInvertedTextJustify
        {
            get
            {
                return GetProperty_TTFInvertedTextJustify();
            }
            set
            {
                SetProperty_TTFInvertedTextJustify(value);
            }
        }

        public int TTFOffsetFromInvertedRect
        {
            get
            {
                return GetProperty_TTFOffsetFromInvertedRect();
            }
            set
            {
                SetProperty_TTFOffsetFromInvertedRect(value);
            }
        }

        public int XPosition
        {
            get
            {
                return GetProperty_XPosition();
            }
        }

        public int YPosition
        {
            get
            {
                return GetProperty_YPosition();
            }
        }

        public int XBarCodePosition
        {
            get
            {
                return GetProperty_XBarCodePosition();
            }
        }

        public int YBarCodePosition
        {
            get
            {
                return GetProperty_YBarCodePosition();
            }
        }

        /// <summary>
        /// Each barcode property maps one to one onto a getter and setter helper; properties
        /// without a SetProperty_ helper are the read-only ones above.
        /// </summary>
        public int BarCodeFullWidth
        {
            get
            {
                return GetProperty_BarCodeFullWidth();
            }
            set
            {
                SetProperty_BarCodeFullWidth(value);
            }
        }

        public int BarCodeFullHeight
        {
            get
            {
                return GetProperty_BarCodeFullHeight();
            }
            set
            {
                SetProperty_BarCodeFullHeight(value);
            }
        }

        public int BarCodeXMargin
        {
            get
            {
                return GetProperty_BarCodeXMargin();
            }
            set
            {
                SetProperty_BarCodeXMargin(value);
            }
        }

        public int BarCodeYMargin
        {
            get
            {
                return GetProperty_BarCodeYMargin();
            }
            set
            {
                SetProperty_BarCodeYMargin(value);
            }
        }

        public int BarCodeXExtent
        {
            get
            {
                return GetProperty_BarCodeXExtent();
            }
        }

        public int BarCodeYExtent
        {
            get
            {
                return GetProperty_BarCodeYExtent();
            }
        }

        public int BarCodeMinWidth
        {
            get
            {
                return GetProperty_BarCodeMinWidth();
            }
            set
            {
                SetProperty_BarCodeMinWidth(value);
            }
        }

        public string BarCodeBitPattern
        {
            get
            {
                return GetProperty_BarCodeBitPattern();
            }
        }

        public TBarcodeKind BarCodeKind
        {
            get
            {
                return GetProperty_BarCodeKind();
            }
            set
            {
                SetProperty_BarCodeKind(value);
            }
        }

        public TBarcodeRenderMode BarCodeRenderMode
        {
            get
            {
                return GetProperty_BarCodeRenderMode();
            }
            set
            {
                SetProperty_BarCodeRenderMode(value);
            }
        }

        public bool BarCodeInverted
        {
            get
            {
                return GetProperty_BarCodeInverted();
            }
            set
            {
                SetProperty_BarCodeInverted(value);
            }
        }

        public bool BarCodeShowText
        {
            get
            {
                return GetProperty_BarCodeShowText();
            }
            set
            {
                SetProperty_BarCodeShowText(value);
            }
        }

        /// <summary>
        /// TextKind is read-write, and the wrapper does not touch any barcode or multiline property
        /// when it changes.
        /// </summary>
        public TTextKind TextKind
        {
            get
            {
                return GetProperty_TextKind();
            }
            set
            {
                SetProperty_TextKind(value);
            }
        }

        public string BarCodeFontName
        {
            get
            {
                return GetProperty_BarCodeFontName();
            }
            set
            {
                SetProperty_BarCodeFontName(value);
            }
        }

        public bool UseTTFonts
        {
            get
            {
                return GetProperty_UseTTFonts();
            }
            set
            {
                SetProperty_UseTTFonts(value);
            }
        }

        public bool AdvanceMode
        {
            get
            {
                return GetProperty_AdvanceMode();
            }
            set
            {
                SetProperty_AdvanceMode(value);
            }
        }

        public bool DisableSpecialStringConversion
        {
            get
            {
                return GetProperty_DisableSpecialStringConversion();
            }
            set
            {
                SetProperty_DisableSpecialStringConversion(value);
            }
        }

        /// <summary>
        /// The public name shortens SpecialString to SpecString, so searching for the
        /// implementation member requires the longer name.
        /// </summary>
        public string CachedVCSRevNumSpecString
        {
            get
            {
                return GetProperty_CachedVCSRevNumSpecialString();
            }
            set
            {
                SetProperty_CachedVCSRevNumSpecialString(value);
            }
        }

        public string CachedVCSPrjFolderRevNumSpecString
        {
            get
            {
                return GetProperty_CachedVCSPrjFolderRevNumSpecialString();
            }
            set
            {
                SetProperty_CachedVCSPrjFolderRevNumSpecialString(value);
            }
        }

        /// <summary>
        /// The snap point is written one axis at a time; LoadedSnapPointX and LoadedSnapPointY are
        /// a separate pair.
        /// </summary>
        public int SnapPointX
        {
            get
            {
                return GetProperty_SnapPointX();
            }
            set
            {
                SetProperty_SnapPointX(value);
            }
        }

        public int SnapPointY
        {
            get
            {
                return GetProperty_SnapPointY();
            }
            set
            {
                SetProperty_SnapPointY(value);
            }
        }

        /// <summary>
        /// Reads and writes through GetProperty_Multiline and SetProperty_Multiline, not through
        /// the MultilineDirect call.
        /// </summary>
        public bool Multiline
        {
            get
            {
                return GetProperty_Multiline();
            }
            set
            {
                SetProperty_Multiline(value);
            }
        }

        /// <summary>
        /// Write-only: the nearest readable flag is Multiline, which uses different implementation
        /// calls, so this wrapper offers no way to read back what was written here.
        /// </summary>
        public bool MultilineDirect
        {
            set
            {
                SetProperty_MultilineDirect(value);
            }
        }

        public bool WordWrap
        {
            get
            {
                return GetProperty_WordWrap();
            }
            set
            {
                SetProperty_WordWrap(value);
            }
        }

        public int MultilineTextWidth
        {
            get
            {
                return GetProperty_MultilineTextWidth();
            }
            set
            {
                SetProperty_MultilineTextWidth(value);
            }
        }

        public int MultilineTextHeight
        {
            get
            {
                return GetProperty_MultilineTextHeight();
            }
            set
            {
                SetProperty_MultilineTextHeight(value);
            }
        }

        public bool MultilineTextResizeEnabled
        {
            get
            {
                return GetProperty_MultilineTextResizeEnabled();
            }
        }

        public int InvertedTTTextBorder
        {
            get
            {
                return GetProperty_InvertedTTTextBorder();
            }
            set
            {
                SetProperty_InvertedTTTextBorder(value);
            }
        }

        public TRect MultilineCustomOffset
        {
            get
            {
                return GetProperty_MultilineCustomOffset();
            }
            set
            {
                SetProperty_MultilineCustomOffset(value);
            }
        }

        /// <summary>
        /// MultilinePrim is read-only and goes through the implementation's property getter,
        /// whereas MultilineTextDirect reads and writes the state through GetState_ and SetState_
        /// calls. Both perform a new GetManagedWrapper lookup on every access.
        /// </summary>
        public Primitive MultilinePrim
        {
            get
            {
                return GetProperty_MultilineText();
            }
        }

        public bool IsMultilineValid
        {
            get
            {
                return GetProperty_IsMultilineValid();
            }
            set
            {
                SetProperty_IsMultilineValid(value);
            }
        }

        public bool IsSubstring
        {
            get
            {
                return GetProperty_IsSubstring();
            }
            set
            {
                SetProperty_IsSubstring(value);
            }
        }

        public bool CanBeMultiline
        {
            get
            {
                return GetProperty_CanBeMultiline();
            }
        }

        public bool InModifyState
        {
            get
            {
                return GetProperty_InModifyState();
            }
        }

        public TTextBorderSpaceType BorderSpaceType
        {
            get
            {
                return GetProperty_BorderSpaceType();
            }
            set
            {
                SetProperty_BorderSpaceType(value);
            }
        }

        public bool CanEditMultilineRectSize
        {
            get
            {
                return GetProperty_CanEditMultilineRectSize();
            }
            set
            {
                SetProperty_CanEditMultilineRectSize(value);
            }
        }

        /// <summary>
        /// Lower-case x and y are settable coordinates, distinct from the read-only XPosition and
        /// YPosition.
        /// </summary>
        public int x
        {
            get
            {
                return GetProperty_x();
            }
            set
            {
                SetProperty_x(value);
            }
        }

        public int y
        {
            get
            {
                return GetProperty_y();
            }
            set
            {
                SetProperty_y(value);
            }
        }

        /// <summary>
        /// RawText reads and writes a separate implementation property from TextValue.
        /// </summary>
        public string RawText
        {
            get
            {
                return GetProperty_RawText();
            }
            set
            {
                SetProperty_RawText(value);
            }
        }

        public int WideStringIndexForSave
        {
            get
            {
                return GetProperty_WideStringIndexForSave();
            }
            set
            {
                SetProperty_WideStringIndexForSave(value);
            }
        }

        /// <summary>
        /// MaxCoordPerPixel is stored as an int and forwarded unchanged in both directions.
        /// </summary>
        public int MaxCoordPerPixel
        {
            get
            {
                return GetProperty_MaxCoordPerPixel();
            }
            set
            {
                SetProperty_MaxCoordPerPixel(value);
            }
        }

        public bool IsPolygonValid
        {
            get
            {
                return GetProperty_IsPolygonValid();
            }
            set
            {
                SetProperty_IsPolygonValid(value);
            }
        }

        public byte CharSet
        {
            get
            {
                return GetProperty_CharSet();
            }
            set
            {
                SetProperty_CharSet(value);
            }
        }

        /// <summary>
        /// The loaded snap point pair is read-write and kept apart from SnapPointX and SnapPointY
        /// in this wrapper.
        /// </summary>
        public int LoadedSnapPointX
        {
            get
            {
                return GetProperty_LoadedSnapPointX();
            }
            set
            {
                SetProperty_LoadedSnapPointX(value);
            }
        }

        public int LoadedSnapPointY
        {
            get
            {
                return GetProperty_LoadedSnapPointY();
            }
            set
            {
                SetProperty_LoadedSnapPointY(value);
            }
        }

        public int AdvanceJustificationX
        {
            get
            {
                return GetProperty_AdvanceJustificationX();
            }
            set
            {
                SetProperty_AdvanceJustificationX(value);
            }
        }

        public int AdvanceJustificationY
        {
            get
            {
                return GetProperty_AdvanceJustificationY();
            }
            set
            {
                SetProperty_AdvanceJustificationY(value);
            }
        }

        public bool AdvanceSnapping
        {
            get
            {
                return GetProperty_AdvanceSnapping();
            }
            set
            {
                SetProperty_AdvanceSnapping(value);
            }
        }

        public bool BlockInvRect
        {
            get
            {
                return GetProperty_BlockInvRect();
            }
            set
            {
                SetProperty_BlockInvRect(value);
            }
        }

        public bool UseTextAlighmentBySnappingPoint
        {
            get
            {
                return GetProperty_UseTextAlighmentBySnappingPoint();
            }
            set
            {
                SetProperty_UseTextAlighmentBySnappingPoint(value);
            }
        }

        /// <summary>
        /// Unlike the read-only TTFontID, this handle can be set; ResetStoredFontID is a separate
        /// method rather than a special value written here.
        /// </summary>
        public IntPtr StoredFontID
        {
            get
            {
                return GetProperty_StoredFontID();
            }
            set
            {
                SetProperty_StoredFontID(value);
            }
        }



        /// <summary>
        /// Assigning null sends null to the implementation; reading performs a
        /// GetManagedWrapper&lt;Primitive&gt; lookup each time.
        /// </summary>
        public Primitive MultilineTextDirect
        {
            get
            {
                return GetState_MultilineText();
            }
            set
            {
                SetState_MultilineText(value);
            }
        }

        /// <summary>
        /// The getter and setter forward to the two differently named state members noted at their
        /// helpers.
        /// </summary>
        public bool SimpleReplicate
        {
            get
            {
                return GetState_SimpleReplicate();
            }
            set
            {
                SetSetate_SimpleReplicate(value);
            }
        }

        /// <summary>
        /// The flag is only stored; InvalidateMultilineText is a separate method, and the wrapper
        /// does not check this flag before calling it.
        /// </summary>
        public bool NeedInvalidateMultiline
        {
            get
            {
                return GetState_NeedInvalidateMultiline();
            }
            set
            {
                SetState_NeedInvalidateMultiline(value);
            }
        }

        /// <summary>
        /// The converter reference is stored and returned through the implementation as is, with no
        /// wrapper lookup.
        /// </summary>
        public IPCB_OutputConverter ExtConverter
        {
            get
            {
                return GetState_ExtConverter();
            }
            set
            {
                SetState_ExtConverter(value);
            }
        }

        /// <summary>
        /// The point is passed in both directions as the same TCoordPointWrapper type that
        /// RestoreJustificationCenter accepts.
        /// </summary>
        public TCoordPointWrapper SavedJustificationPoint
        {
            get
            {
                return GetState_SavedJustificationPoint();
            }
            set
            {
                SetState_SavedJustificationPoint(value);
            }
        }

        /// <summary>
        /// Setting null sends null to the implementation; reading performs a
        /// GetManagedWrapper&lt;Text&gt; lookup each time.
        /// </summary>
        public Text OriginOutputText
        {
            get
            {
                return GetState_OriginOutputText();
            }
            set
            {
                SetState_OriginOutputText(value);
            }
        }


        /// <summary>
        /// Casts the inherited implementation field on every access instead of storing a typed
        /// copy. A null field yields null here and a NullReferenceException at the member call,
        /// while an object that is not an ITextImplementation raises InvalidCastException in this
        /// getter.
        /// </summary>
        internal ITextImplementation Implementation
        {
            get
            {
                return (ITextImplementation)implementation;
            }
        }


    }
}
