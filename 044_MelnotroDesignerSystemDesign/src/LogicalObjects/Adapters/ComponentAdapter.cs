/*
 * Exposes a component through ISdComponent. Its id and designator are built from the connection
 * entries it belongs to when that is possible, and otherwise fall back to the component's own
 * values. Pins and entries are returned wrapped in list objects.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters;

internal class ComponentAdapter : ParametrizedObjectAdapter<Component>, ISdComponent
{
    internal ComponentAdapter(Component adaptedObject) : base(adaptedObject)
    {
    }

    public override string GetId()
    {
        if (TryGetIdFromDefinition(out string compoundId))
        {
            return compoundId;
        }
        return base.GetId();
    }

    /// <summary>
    /// Succeeds only when the component is owned by a HarnessConnection that has a harness
    /// definition, and its first entry is a ConnectionEntry whose number minus one equals the Order
    /// of an entry definition. For example, entry number 2 finds the definition with Order 1; with
    /// definition Id 15 and component Order 3 the id is "15,3". Any missing link returns false, and
    /// GetId falls back to the plain Id.
    /// </summary>
    protected virtual bool TryGetIdFromDefinition(out string? compoundId)
    {
        compoundId = null;

        if (AdaptedObject.Owner is not HarnessConnection harnessConnection
          || AdaptedObject.GetEntries().FirstOrDefault() is not ConnectionEntry entry)
        {
            return false;
        }

        var definition = harnessConnection.HarnessDefinition;
        if (definition == null)
        { 
            return false;
        }

        int entryNumber = entry.GetConnectionEntryNumber() - 1;
        var entryDefinition = definition.EntryDefinitions.FirstOrDefault(e => e.Order == entryNumber);

        if (entryDefinition == null)
        {
            return false;
        }
        compoundId = $"{entryDefinition.Id},{AdaptedObject.Order}";
        return true;
    }

    public virtual bool IsWireTermination()
    {
        return false;
    }

    /// <summary>
    /// Joins the designators of the component's entries with commas, so entries X1 and X2 give
    /// "X1,X2". As soon as an entry is not a ConnectionEntry, or when there are no entries, the
    /// component's own Designator is returned.
    /// </summary>
    public virtual string GetDesignator()
    {
        var compound = string.Empty;
        foreach (var baseEntry in AdaptedObject.GetEntries())
        {
            if (string.IsNullOrEmpty(compound) == false)
            {
                compound += ",";
            }

            if (baseEntry is ConnectionEntry)
            {
                compound += baseEntry.Designator;
            }
            else
            {
                return AdaptedObject.Designator;
            }
        }

        return string.IsNullOrEmpty(compound) ? AdaptedObject.Designator : compound;
    }

    public string GetComment()
    {
        return AdaptedObject.Comment;
    }

    public virtual ISdPinList GetPins()
    {
        return new PinList(AdaptedObject.Pins);
    }

    public ISdEntryList GetEntries()
    {
        return new EntryList(AdaptedObject.GetEntries());
    }
}
