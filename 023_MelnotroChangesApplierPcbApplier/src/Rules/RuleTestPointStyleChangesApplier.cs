/*
 * Applies compared changes to test point style rules, for both the standard and the assembly test
 * point style kinds. A switch maps each property name to one setter, using the base class helpers
 * for bools, coordinates and a two-coordinate location. The two side-allowed properties are the
 * exception: they are not separate flags but members of one allowed-side set. A private helper
 * therefore reads the current set, adds or removes one side, and writes a new set back. Every
 * unmatched name or failed conversion returns false.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleTestPointStyleChangesApplier : BaseRuleChangesApplier
{
    public RuleTestPointStyleChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }

    public override bool IsSupportedObjectKind(string objectKind)
    {
        // One applier serves two kinds, "RuleTestPointStyle" and "RuleAssyTestPointStyle". Both
        // are expected to yield an IPCB_TestPointStyleRule.
        return objectKind == "RuleTestPointStyle" || objectKind == "RuleAssyTestPointStyle";
    }

    /// <summary>
    /// Turns one side-allowed bool into an edit of the rule's allowed-side set. isTop picks
    /// eAllowTopSide, otherwise eAllowBottomSide. It returns false without touching the rule when
    /// the bool cannot be read.
    /// </summary>
    private bool SetTestpointAllowedSide(ICMP_ObjectDifference changes, IPCB_TestPointStyleRule testPointStyleRule, ICMP_PropertyValue propValue, bool isTop)
    {
        // The lambda only captures the converted value into this local. The set itself is edited
        // afterwards, once the conversion has worked.
        var allowed = false;
        // If conversion fails, the method returns before the current set is read, so the rule
        // stays as it was.
        if (!SetBoolValue(changes, propValue, (value) => allowed = value))
        {
            return false;
        }
        // The current set is copied into a List so one side can be added or removed while the
        // other side's membership stays as it is.
        var allowedSides = testPointStyleRule.GetState_AllowedSide().GetValues().ToList();
        var allowedSide = isTop ? TTestpointAllowedSide.eAllowTopSide : TTestpointAllowedSide.eAllowBottomSide;

        // Example: if the current set holds only the top side and BottomSideAllowed is true, the
        // list becomes [top, bottom]. If TopSideAllowed is false instead, the list becomes empty.
        // If the side is already listed, Add appends a second copy, and Remove drops only the
        // first copy it finds.
        if (allowed)
        {
            allowedSides.Add(allowedSide);
        }
        else
        {
            allowedSides.Remove(allowedSide);
        }

        // The whole set is replaced with one that is built from the edited list. Changing only one
        // side still means rewriting the complete allowed-side state.
        testPointStyleRule.SetState_AllowedSide(new TTestpointAllowedSideSet(allowedSides.ToArray()));
        return true;
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_TestPointStyleRule testPointStyleRule)
        {
            return false;
        }
        switch (propValue.GetName())
        {
            case "TestPointUnderComponent":
                if (SetBoolValue(changes, propValue, (value) => testPointStyleRule.SetState_TestpointUnderComponent(value)))
                {
                    return true;
                }
                break;

            // Size and hole-size limits are each written on their own. Nothing here checks that
            // min ≤ preferred ≤ max.
            case "MinSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_MinSize(value)))
                {
                    return true;
                }
                break;

            case "MaxSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_MaxSize(value)))
                {
                    return true;
                }
                break;

            case "PreferedSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_PreferedSize(value)))
                {
                    return true;
                }
                break;

            case "MinHoleSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_MinHoleSize(value)))
                {
                    return true;
                }
                break;

            case "MaxHoleSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_MaxHoleSize(value)))
                {
                    return true;
                }
                break;

            case "PreferedHoleSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_PreferedHoleSize(value)))
                {
                    return true;
                }
                break;

            case "UseGrid":
                if (SetBoolValue(changes, propValue, (value) => testPointStyleRule.SetState_UseGrid(value)))
                {
                    return true;
                }
                break;

            case "MinInterTestPointSpacing":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_MinSpacing(value)))
                {
                    return true;
                }
                break;

            case "ComponentBodyClearance":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_CompBodyClearance(value)))
                {
                    return true;
                }
                break;

            case "BoardEdgeClearance":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_BoardEdgeClearance(value)))
                {
                    return true;
                }
                break;

            // TopSideAllowed and BottomSideAllowed share the helper, and the last argument picks
            // the side. Two changes applied one after the other build on the set left by the
            // first.
            case "TopSideAllowed":
                if (SetTestpointAllowedSide(changes, testPointStyleRule, propValue, true))
                {
                    return true;
                }
                break;

            case "BottomSideAllowed":
                if (SetTestpointAllowedSide(changes, testPointStyleRule, propValue, false))
                {
                    return true;
                }
                break;

            case "DistanceToViaHoleCenter":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_DistanceToViaHoleCenter(value)))
                {
                    return true;
                }
                break;

            case "DistanceToPadHoleCenter":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_DistanceToPadHoleCenter(value)))
                {
                    return true;
                }
                break;

            // SetLocation supplies two coordinates, and they are packed into a TCoordPoint as x
            // and y for the grid origin.
            case "GridOrigin":
                if (SetLocation(changes, propValue, (originX, originY) => testPointStyleRule.SetState_GridOrigin(new TCoordPoint{ x = originX, y = originY })))
                {
                    return true;
                }
                break;

            case "GridTolerance":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_GridTolerance(value)))
                {
                    return true;
                }
                break;

            // The GridSize property is written through SetState_TestpointGrid, so the property
            // name and the setter name differ.
            case "GridSize":
                if (SetCoordValue(changes, propValue, (value) => testPointStyleRule.SetState_TestpointGrid(value)))
                {
                    return true;
                }
                break;
        }
        return false;
    }
}
