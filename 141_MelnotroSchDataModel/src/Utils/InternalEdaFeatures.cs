/*
 * Fixed EDA feature answers: every bool getter in both classes returns false. IPP_UIFeatures hands
 * out a new InternalEda_IPP_UIFeatures on each call.
 */
namespace Melnotro.Sch.DataModel.Utils;

using RT_ProductFeatures.Types;
using RT_ProductFeatureInterfaces;


public class InternalEda_IPP_UIFeatures : IEDA_IPP_UIFeatures
{
    public bool PrimitiveSelectionFilter()
    {
        return false;
    }

    public bool PostSelectionFilter()
    {
        return false;
    }

    public bool PartChoices()
    {
        return false;
    }

    public bool ManagedProperties()
    {
        return false;
    }
}

public class InternalEdaFeatures : IEDAFeatures
{
    public IEDA_IPP_UIFeatures IPP_UIFeatures()
    {
        return new InternalEda_IPP_UIFeatures();
    }

    public bool AlwaysConvertSpecialString()
    {
        return false;
    }

    public bool ModelessInteractiveProcesses()
    {
        return false;
    }
}
