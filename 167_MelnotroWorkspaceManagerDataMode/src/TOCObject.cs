/*
 * Implements a table-of-contents tree node that holds a name, attribute strings, a page location,
 * rectangles and a list of child nodes. AddChild appends a child and returns its index. Children
 * are found, sorted and removed through the same list, so indices shift after a sort or a removal.
 * The display name joins the name with its attributes.
 */
namespace Melnotro.WorkspaceManager.DataModel;

using static DXP.Utils;
using RT_Outputs;
using rt_basic;
using System.Collections.Generic;
using DXP;

internal class TOCObject : ITOCNode
{
    private System.Collections.Generic.List<TOCObject> fChilds;
    private DXP.TStringList fAttributes;
    private string fName;
    private TRect fBoundingRectangle;
    private TRect fHighlightRectangle;
    private string fHighlightKey;
    private int fPageIndex;
    private bool fIsComponent;
    private TTOCObjectKind fKind;


    public TOCObject(string name = "")
    {
        Initialize();
        fName = name;
    }

    public TOCObject(string name, TRect boundingRectangle, TRect highlightRectangle,
        string highlightKey, int pageIndex, bool isComponent,
        TTOCObjectKind kind = TTOCObjectKind.tocUnknown)
    {
        Initialize();

        fName = name;
        fPageIndex = pageIndex;
        fBoundingRectangle = boundingRectangle;
        fHighlightRectangle = highlightRectangle;
        fHighlightKey = highlightKey;
        fIsComponent = isComponent;
        fKind = kind;
    }

    /// <summary>
    /// Sets up the collections and the defaults; both constructors call it first, so their
    /// arguments then overwrite those defaults.
    /// </summary>
    private void Initialize()
    {
        fAttributes = new DXP.TStringList();
        fChilds = new System.Collections.Generic.List<TOCObject>();
        TOCCreatorBase.InitDefaultValues(out fBoundingRectangle, out fHighlightRectangle, out fHighlightKey,
            out fPageIndex, out fIsComponent);
    }

    public void AddAttribute(string argAttribute)
    {
        fAttributes.Add(argAttribute);
    }

    public int AddChild(string argName, TRect argBoundingRectangle, TRect argHighlightRectangle,
        string argHighlightKey, int argPageIndex,
        bool argIsComponent, TTOCObjectKind argKind)
    {
        var newChild = new TOCObject(argName, argBoundingRectangle, argHighlightRectangle, argHighlightKey,
            argPageIndex, argIsComponent, argKind);
        return InternalAddChild(newChild);
    }

    /// <summary>
    /// Linear search using the same comparator as sorting; returns the first match, or null when
    /// nothing matches.
    /// </summary>
    public ITOCNode FindChildByName(string argName)
    {
        for (int i = 0, iMax = fChilds.Count; i < iMax; i++)
        {
            if (AlphaNumericDelphiLikeComparator.Compare(fChilds[i].GetState_Name(), argName) == 0)
            {
                return fChilds[i];
            }
        }

        return null;
    }

    public TRect GetState_BoundingRectangle()
    {
        return fBoundingRectangle;
    }

    public int GetState_ChildCount()
    {
        return fChilds.Count;
    }

    /// <summary>
    /// Throws for any index outside 0 to Count - 1.
    /// </summary>
    public ITOCNode GetState_Children(int argIndex)
    {
        return fChilds[argIndex];
    }

    public string GetState_DisplayName()
    {
        if (fAttributes.Count == 0)
        {
            return fName;
        }

        // With name "U1" and attributes "A" and "B" the result is "U1(A,B)"; CommaText may quote
        // items that contain spaces or commas.
        return fName + "(" + fAttributes.CommaText + ")";
    }

    public string GetState_HighlightKey()
    {
        return fHighlightKey;
    }

    public TRect GetState_HighlightRectangle()
    {
        return fHighlightRectangle;
    }

    public bool GetState_IsComponent()
    {
        return fIsComponent;
    }

    public TTOCObjectKind GetState_Kind()
    {
        return fKind;
    }

    public string GetState_Name()
    {
        return fName;
    }

    public int GetState_PageIndex()
    {
        return fPageIndex;
    }

    /// <summary>
    /// Removes only the first matching attribute; a missing attribute is ignored.
    /// </summary>
    public void RemoveAttribute(string argAttribute)
    {
        int index = fAttributes.IndexOf(argAttribute);
        if (index != -1)
        {
            fAttributes.Delete(index);
        }
    }

    public void RemoveChild(int argIndex)
    {
        var _ = fChilds[argIndex];
        fChilds.RemoveAt(argIndex);
    }

    /// <summary>
    /// Reorders the children in place, so indices returned earlier by AddChild no longer match;
    /// List.Sort is not stable, so children with equal names may swap.
    /// </summary>
    public void SortChildrenByName()
    {
        fChilds.Sort((left, right) =>
        {
            return AlphaNumericDelphiLikeComparator.Compare(left.GetState_Name(),
                right.GetState_Name());
        });
    }


    /// <summary>
    /// Returns the index of the child just appended, which is Count - 1.
    /// </summary>
    protected int InternalAddChild(TOCObject child)
    {
        fChilds.Add(child);
        return fChilds.Count - 1;
    }
}
