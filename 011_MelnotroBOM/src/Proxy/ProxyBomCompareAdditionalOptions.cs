/*
 * Exposes compare options to the RT_BOM2 interface by forwarding each getter and setter to a
 * wrapped BomCompareAdditionalOptions object, so every change is seen at once by whatever else
 * holds that object. The compare mode is the only value translated between two enum types. Output
 * options and ignore parameters are wrapped in adapter objects that are built on first request and
 * then reused.
 */
using Melnotro.BOM.Options;
using Melnotro.Edp.Classes.Utils;
using RT_BOM2;
using RT_CommonInterfaces;

namespace Melnotro.BOM.Proxy;

public class ProxyBomCompareAdditionalOptions : IBomCompareAdditionalOptions
{
    private readonly BomCompareAdditionalOptions options;

    public ProxyBomCompareAdditionalOptions(BomCompareAdditionalOptions options)
    {
        this.options = options;
    }

    /// <summary>
    /// Maps each of the four modes one to one, and a value outside them throws
    /// NotImplementedException carrying the value's name. The overload below is the exact inverse,
    /// so SetMode followed by GetMode returns the value passed in.
    /// </summary>
    private static TBomCompareMode GetMode(BomCompareMode mode)
    {
        switch (mode)
        {
            case BomCompareMode.Normal: return TBomCompareMode.bmcmNormal;
            case BomCompareMode.BomCodesign: return TBomCompareMode.bmcmBomCodesign;
            case BomCompareMode.Multicad: return TBomCompareMode.bmcmMulticad;
            case BomCompareMode.CompareByDocumentIds: return TBomCompareMode.CompareByDocumentIds;
            default: throw new NotImplementedException($"{mode}");
        }
    }

    private static BomCompareMode GetMode(TBomCompareMode mode)
    {
        switch (mode)
        {
            case TBomCompareMode.bmcmNormal: return BomCompareMode.Normal;
            case TBomCompareMode.bmcmBomCodesign: return BomCompareMode.BomCodesign;
            case TBomCompareMode.bmcmMulticad: return BomCompareMode.Multicad;
            case TBomCompareMode.CompareByDocumentIds: return BomCompareMode.CompareByDocumentIds;
            default: throw new NotImplementedException($"{mode}");
        }
    }

    public TBomCompareMode GetMode()
    {
        return GetMode(options.Mode);
    }

    public void SetMode(TBomCompareMode value)
    {
        options.Mode = GetMode(value);
    }

    public bool GetCompareWithAllTargetVariants()
    {
        return options.CompareWithAllTargetVariants;
    }

    public void SetCompareWithAllTargetVariants(bool value)
    {
        options.CompareWithAllTargetVariants = value;
    }

    public bool GetMoveSourcePartChoicesIntoAlternates()
    {
        return options.MoveSourcePartChoicesIntoAlternates;
    }

    public void SetMoveSourcePartChoicesIntoAlternates(bool value)
    {
        options.MoveSourcePartChoicesIntoAlternates = value;
    }

    public bool GetMoveTargetPartChoicesIntoAlternates()
    {
        return options.MoveTargetPartChoicesIntoAlternates;
    }

    public void SetMoveTargetPartChoicesIntoAlternates(bool value)
    {
        options.MoveTargetPartChoicesIntoAlternates = value;
    }

    private RT_BOM2.IBomCompareOutputOptions bomCompareOutputOptions;
    public RT_BOM2.IBomCompareOutputOptions GetOutputOptions()
    {
        // The wrapper is built on the first call and the same instance is returned afterwards; it
        // keeps the OutputOptions object that was current at that first call.
        return bomCompareOutputOptions ??= new ProxyBomCompareOutputOptions(options.OutputOptions);
    }

    private IStrings? ignoreParameters;
    public IStrings? GetIgnoreParameters()
    {
        // Null is returned whenever IgnoreParameters is null, even if a wrapper was cached
        // earlier; otherwise the StringsImpl is created once and then reused.
        return options.IgnoreParameters == null ? null : ignoreParameters ??= new StringsImpl(options.IgnoreParameters);
    }

    public bool GetIncludeSupplierData()
    {
        return options.IncludeSupplierData;
    }

    public void SetIncludeSupplierData(bool value)
    {
        options.IncludeSupplierData = value;
    }
}
