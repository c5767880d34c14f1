/*
 * Wraps a complex-text data object in the schematic label model, passing the auto-position, hidden
 * and text-anchor settings straight through to it. Each override calls the base label behaviour
 * first and then adds its own step. New objects get the placeholder text "*", which the identifier
 * string treats like empty text. Rotation and mirroring re-map the stored text anchors after the
 * base has moved the text.
 */
using System;
using Rt_Schematic;
using Melnotro.Sch.DataModel.Objects;
using rt_basic;

namespace Melnotro.Sch.DataModel.EngineObjects;

public class SchComplexText : SchLabel, ISch_ComplexText, ISch_Label, ISch_GraphicalObject,
    ISch_BasicContainer, SCHInterfaces.IComplexText, SCHInterfaces.ILabel, SCHInterfaces.IGraphicalObject,
    SCHInterfaces.IBasicContainer
{
    /// <summary>
    /// Typed view of the data object, so the anchor and flag calls reach the complex-text methods
    /// directly.
    /// </summary>
    private SchDataComplexText DataObject { get; }
    
    protected SchComplexText(SchDataComplexText dataObject) : base(dataObject)
    {
        // When null is passed, this falls back to the data object the base class holds, viewed as
        // SchDataComplexText; the `as` cast yields null if that object is of another type.
        DataObject = dataObject ?? ((SchContainer)this).DataObject as SchDataComplexText;
    }
    
    public static SchComplexText Create(SchDataComplexText dataObject)
    {
        return new SchComplexText(dataObject);
    }

    /// <summary>
    /// If the object is not a SchDataComplexText, the cast passes null, and the constructor's
    /// fallback then applies.
    /// </summary>
    protected override SchBasicContainer CreateInstance(object dataObject)
    {
        return Create(dataObject as SchDataComplexText);
    }

    public virtual void SetState_Autoposition(bool autoposition)
    {
        DataObject.SetAutoPosition(autoposition);
    }

    public virtual void SetState_IsHidden(bool isHidden)
    {
        DataObject.SetIsHidden(isHidden);
    }

    public void SetState_TextHorzAnchor(TTextHorzAnchor anchor)
    {
        DataObject.SetTextHorzAnchor(anchor);
    }

    public void SetState_TextVertAnchor(TTextVertAnchor anchor)
    {
        DataObject.SetTextVertAnchor(anchor);
    }

    public bool GetState_Autoposition()
    {
        return DataObject.GetAutoPosition();
    }

    public virtual bool GetState_IsHidden()
    {
        return DataObject.GetIsHidden();
    }

    public TTextHorzAnchor GetState_TextHorzAnchor()
    {
        return DataObject.GetTextHorzAnchor();
    }

    public TTextVertAnchor GetState_TextVertAnchor()
    {
        return DataObject.GetTextVertAnchor();
    }

    /// <summary>
    /// Complex text never offers a hyperlink, whatever its text.
    /// </summary>
    protected override bool CanHyperlink()
    {
        return false;
    }

    public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
    {
        base.SetState_Default(unit, isNewObject, byDataObject);
        // The "*" placeholder is set only when the defaults are not being taken from the data
        // object, so loaded text is kept.
        if (!byDataObject)
        {
            SetState_Text("*");
        }
    }

    public override string GetState_IdentifierString()
    {
        var text = GetState_Text();
        // Empty text or the "*" placeholder gives an empty identifier.
        if (string.IsNullOrEmpty(text) || text.Equals("*"))
        {
            return string.Empty;
        }

        // The container's text is added in parentheses unless there is no container or its text is
        // empty or "*". For example, text "R1" in container "U3" gives "R1 (U3) ", and with no
        // container it gives "R1 ". Both forms end with a space.
        var containerText = GetState_Container()?.GetState_Text();
        return string.IsNullOrEmpty(containerText) || containerText.Equals("*")
            ? text + " "
            : text + " (" + containerText + ") ";
    }

    public override void CopyTo_DisplayAttributes(SCHInterfaces.ILabel l)
    {
        base.CopyTo_DisplayAttributes(l);
        if (l is SCHInterfaces.IComplexText cText)
        {
            cText.SetState_IsHidden(GetState_IsHidden());
        }
    }

    public override void RotateBy90(TLocation centerLocation, TRotationBy90 rotateBy)
    {
        base.RotateBy90(centerLocation, rotateBy);
        // Both anchors are read before any write, so the second switch in each case maps from the
        // original horizontal anchor and not the one just set.
        var horzAlign = DataObject.GetTextHorzAnchor();
        var vertAlign = DataObject.GetTextVertAnchor();
        // Any rotation value other than these three cases leaves the anchors as the base rotation
        // left them.
        switch (rotateBy)
        {
            case TRotationBy90.eRotate90:
                // For 90 degrees the axes swap: the old vertical anchor picks the new horizontal
                // one and the reverse. Top becomes Right and Bottom becomes Left, while old Right
                // becomes Bottom and old Left becomes Top. Baseline and center map to
                // left-baseline and center.
                switch (vertAlign)
                {
                    case TTextVertAnchor.eVertAnchorBaseline:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorLeftBasline);
                        break;
                    case TTextVertAnchor.eVertAnchorCenter:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorCenter);
                        break;
                    case TTextVertAnchor.eVertAnchorTop:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorRight);
                        break;
                    case TTextVertAnchor.eVertAnchorBottom:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorLeft);
                        break;
                }
                switch (horzAlign)
                {
                    case TTextHorzAnchor.eHorzAnchorLeftBasline:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorBaseline);
                        break;
                    case TTextHorzAnchor.eHorzAnchorCenter:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorCenter);
                        break;
                    case TTextHorzAnchor.eHorzAnchorRight:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorBottom);
                        break;
                    case TTextHorzAnchor.eHorzAnchorLeft:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorTop);
                        break;
                }
                break;
            case TRotationBy90.eRotate180:
                // For 180 degrees only top/bottom and left/right are flipped. Baseline, center and
                // left-baseline anchors are left unchanged.
                switch (vertAlign)
                {
                    case TTextVertAnchor.eVertAnchorTop:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorBottom);
                        break;
                    case TTextVertAnchor.eVertAnchorBottom:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorTop);
                        break;
                }
                switch (horzAlign)
                {
                    case TTextHorzAnchor.eHorzAnchorRight:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorLeft);
                        break;
                    case TTextHorzAnchor.eHorzAnchorLeft:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorRight);
                        break;
                }
                break;
            case TRotationBy90.eRotate270:
                // For 270 degrees the axes swap as for 90, but with the opposite sides. Top
                // becomes Left and Bottom becomes Right, while old Right becomes Top and old Left
                // becomes Bottom.
                switch (vertAlign)
                {
                    case TTextVertAnchor.eVertAnchorBaseline:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorLeftBasline);
                        break;
                    case TTextVertAnchor.eVertAnchorCenter:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorCenter);
                        break;
                    case TTextVertAnchor.eVertAnchorTop:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorLeft);
                        break;
                    case TTextVertAnchor.eVertAnchorBottom:
                        DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorRight);
                        break;
                }
                switch (horzAlign)
                {
                    case TTextHorzAnchor.eHorzAnchorLeftBasline:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorBaseline);
                        break;
                    case TTextHorzAnchor.eHorzAnchorCenter:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorCenter);
                        break;
                    case TTextHorzAnchor.eHorzAnchorRight:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorTop);
                        break;
                    case TTextHorzAnchor.eHorzAnchorLeft:
                        DataObject.SetTextVertAnchor(TTextVertAnchor.eVertAnchorBottom);
                        break;
                }
                break;
        }
    }

    public override void Mirror(TLocation axisLocation)
    {
        base.Mirror(axisLocation);
        // Mirroring swaps only left and right; center and left-baseline stay. The else-if keeps a
        // value that was just swapped from being swapped back.
        if (DataObject.GetTextHorzAnchor() == TTextHorzAnchor.eHorzAnchorRight)
        {
            DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorLeft);
        }
        else if (DataObject.GetTextHorzAnchor() == TTextHorzAnchor.eHorzAnchorLeft)
        {
            DataObject.SetTextHorzAnchor(TTextHorzAnchor.eHorzAnchorRight);
        }
    }
}
