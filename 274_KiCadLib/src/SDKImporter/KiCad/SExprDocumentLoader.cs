/*
 * Base for loaders whose source is an S-expression tree of EDIF nodes rooted at RootNode. It
 * supplies accessors that read a node's positional values as text, int, coordinate or bool, and
 * that find children by name. Each accessor asserts through Condition.Check that the node is
 * assigned. NodeProcessed feeds progress from node tags, taking MaxTag from the root node's tag.
 */
using System.Globalization;
using KiCadLib;
using KiCadLib.PCB;
using SDKImporter.Common;

namespace SDKImporter.KiCad;

abstract class SExprDocumentLoader : DocumentLoader
{
    protected SExprDocumentLoader(Document document)
        : base(document)
    {
    }

    protected EDIF.EDIFNode? RootNode { get; set; }

    protected string GetNodeValue(EDIF.EDIFNode? node, int index = 1)
    {
        Condition.Check(node != null, "Node not assigned.");
        return node.GetValue(index);
    }

    protected string? GetNodeValueOrNull(EDIF.EDIFNode? node, int index = 1)
    {
        Condition.Check(node != null, "Node not assigned.");
        return node.GetValue(index);
    }
        
    protected int? GetNodeValueAsInt(EDIF.EDIFNode? node, int index = 1)
    {
        Condition.Check(node != null, "Node not assigned.");
        int? value = node.GetValueInt(index);
        if (value != null)
        {
            return value.Value;
        }
        return null;
    }

    private static readonly NumberFormatInfo format = new()
    {
        CurrencyDecimalSeparator = "."
    };
    public double? GetNodeValueAsCoord(EDIF.EDIFNode? node, int index = 1)
    {
        string? value = GetNodeValue(node, index);
        if (string.IsNullOrEmpty(value))
        {
            return null;
        }
        // Parsed with currency style and '.' as the decimal separator, so '-1.27' gives -1.27; an
        // empty or unparsable value gives null.
        if (double.TryParse(value, NumberStyles.Currency, format, out double result))
        {
            return result;
        }
        return null;
    }
        
    protected bool? GetNodeValueAsBool(EDIF.EDIFNode? node, int index = 1)
    {
        string? value = GetNodeValue(node, index);
        // TRUE, YES, ON and ALLOWED give true. FALSE, NO, OFF, NOT_ALLOWED and any other text give
        // false, so this never returns null.
        if (Utils.SameText(value, "TRUE"))
        {
            return true;
        }
        else if (Utils.SameText(value, "YES"))
        {
            return true;
        }
        else if (Utils.SameText(value, "ON"))
        {
            return true;
        }
        else if (Utils.SameText(value, "FALSE"))
        {
            return false;
        }
        else if (Utils.SameText(value, "NO"))
        {
            return false;
        }
        else if (Utils.SameText(value, "OFF"))
        {
            return false;
        }
        else if (Utils.SameText(value, "ALLOWED"))
        {
            return true;
        }
        else if (Utils.SameText(value, "NOT_ALLOWED"))
        {
            return false;
        }
        return false;
    }
        
    public EDIF.EDIFNode? GetNodeChildByName(EDIF.EDIFNode node, string? name = null, int index = -1)
    {
        Condition.Check(node != null, "Node not assigned.");
        var nodes = node.FindChildrenByName(name);
        if (!nodes.Any())
        {
            return null;
        }
        // With the default index -1, the first child with that name is returned, whether there is
        // one or several. Otherwise the child at that position among the matches is returned, or
        // null past the end.
        if (index == -1)
        {
            if (nodes.Count() > 1)
            {
                return nodes.First();
            }
            return nodes.Single();
        }
        return nodes.ElementAtOrDefault(index);
    }
        
    public EDIF.EDIFNode? GetNodeChildByNameOrNull(EDIF.EDIFNode node, string name)
    {
        Condition.Check(node != null, "Node not assigned.");
        var nodes = node.FindChildrenByName(name);

        if (!nodes.Any())
        {
            return null;
        }

        // Several children with the name return the first, the same as GetNodeChildByName with
        // index -1.
        if (nodes.Count() > 1)
        {
            return nodes.First();
        }
        return nodes.Single();
    }
       
    public EDIF.EDIFNode? GetNodeSingleChild(EDIF.EDIFNode node)
    {
        Condition.Check(node != null, "Node not assigned.");
        IEnumerable<EDIF.EDIFNode> nodes = node.Childs;
        if (!nodes.Any())
        {
            return null;
        }
        // When there are several children the first one is returned; the result is null only when
        // the node has no children.
        if (nodes.Count() > 1)
        {
            return nodes.First();
        }
        return nodes.Single();
    }
        
    public string? GetNodeChildValue(EDIF.EDIFNode node, string childName, int valueIndex = 1)
    {
        Condition.Check(node != null, "Node not assigned.");
        // Takes the first child with the name and reads its value at valueIndex; no such child
        // gives null.
        EDIF.EDIFNode? child = GetNodeChildByName(node, childName);
        if (child != null)
        {
            return GetNodeValue(child, valueIndex);
        }

        return null;
    }
    //for parse User Properties
    protected bool TryProcessNodeAsObjectProperty(EDIF.EDIFNode node, PCBObject obj)
    {
        // Stores the node's name with its first value as a property of obj, and always reports
        // success.
        string name = node.Name;
        string value = GetNodeValue(node);
        obj.AddProperty(name, value);
        return true;
    }
    
    /// <summary>
    /// Requires RootNode to be set; its tag is the upper bound for progress.
    /// </summary>
    int MaxNodeTag => RootNode!.Tag;
        
    protected void NodeProcessed(EDIF.EDIFNode node)
    {
        // Document may have added new tags, so update MaxTag
        MaxTag = MaxNodeTag;

        // Only forward progress is reported: a node whose tag is at or below the last processed
        // one raises no event.
        if (LastProcessedTag < node.Tag)
        {
            LastProcessedTag = node.Tag;
            DoProgress();
        }
    }
}
