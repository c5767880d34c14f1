/*
 * Implements ISystemFeatures by copying each system feature value from
 * EDP.GlobalVars.ProductFeatures into a readonly field in the constructor; afterwards each
 * accessor only returns its field. The fields are assigned nowhere else, so an instance stays
 * fixed for its lifetime and a new one is needed to see later changes at the source. All values
 * are flags except ClientCode, which is a string.
 */
using RT_ProductFeatureInterfaces;
using RT_ProductFeatures.Types;

namespace Melnotro.Sch.DataModel.Utils;

/// <summary>
/// Takes a snapshot of the product's system-wide feature switches when constructed, so later calls
/// return cached values and never go back to the source.
/// </summary>
public class SystemFeatures : ISystemFeatures
{
    /// <summary>
    /// One readonly field per accessor, filled only by the constructor. Names follow the accessors
    /// with the first letter lowered, as in fPGADesign and mBAUseOpenCascade.
    /// </summary>
    private readonly bool isSystemLevelDesign;
    private readonly bool vaultOnlyLibraries;
    private readonly bool fPGADesign;
    private readonly bool embeddedDesign;
    private readonly bool obsoleteButSupportedFileTypes;
    private readonly bool onlyManagedProjects;
    private readonly bool melnotro365;
    private readonly bool smartValues;
    private readonly bool handleLocalFiles;
    private readonly bool commentsBySubjectID;
    private readonly bool harnessDesignAvailable;
    private readonly bool isConstraintManagerAvailable;
    private readonly bool systemLevelDesignViewOnly;
    private readonly bool harnessDesignViewOnly;
    private readonly bool allowSelfSignedCertificates;
    private readonly bool longPathsSupport;
    private readonly bool electronicsSystemDesignAvailable;
    private readonly bool electronicsSystemDesignViewOnly;
    private readonly bool designReuse20;
    private readonly bool getManageMissingFiles;
    private readonly bool forceSignin;
    private readonly bool mBAUseOpenCascade;
    private readonly bool priorityChineseSignin;
    private readonly bool melnotroLiveSignin;
    /// <summary>
    /// The only reference-typed value; whatever the source returns, null included, is kept without
    /// checks.
    /// </summary>
    private readonly string clientCode;
    private readonly bool multithreading;
    private readonly bool advancedViaFencing;

    /// <summary>
    /// All switches are read once here. If the global product features are missing, construction
    /// throws instead of leaving default values in place.
    /// </summary>
    public SystemFeatures()
    {
        // Null both when ProductFeatures is null and when it supplies no system features; both
        // cases reach the throw below.
        var features = EDP.GlobalVars.ProductFeatures?.GetSystemFeatures();
        if (features != null)
        {
            // Each source accessor is called once per instance, in field order; nothing is
            // validated or combined while copying.
            isSystemLevelDesign = features.IsSystemLevelDesign();
            vaultOnlyLibraries = features.VaultOnlyLibraries();
            fPGADesign = features.FPGADesign();
            embeddedDesign = features.EmbeddedDesign();
            obsoleteButSupportedFileTypes = features.ObsoleteButSupportedFileTypes();
            onlyManagedProjects = features.OnlyManagedProjects();
            melnotro365 = features.Melnotro365();
            smartValues = features.SmartValues();
            handleLocalFiles = features.HandleLocalFiles();
            commentsBySubjectID = features.CommentsBySubjectID();
            // Availability and view-only switches are read independently: here for harness design,
            // and below for system-level and electronics system design. This class never checks
            // them against each other.
            harnessDesignAvailable = features.HarnessDesignAvailable();
            isConstraintManagerAvailable = features.IsConstraintManagerAvailable();
            systemLevelDesignViewOnly = features.SystemLevelDesignViewOnly();
            harnessDesignViewOnly = features.HarnessDesignViewOnly();
            allowSelfSignedCertificates = features.AllowSelfSignedCertificates();
            longPathsSupport = features.LongPathsSupport();
            electronicsSystemDesignAvailable = features.ElectronicsSystemDesignAvailable();
            electronicsSystemDesignViewOnly = features.ElectronicsSystemDesignViewOnly();
            designReuse20 = features.DesignReuse20();
            getManageMissingFiles = features.GetManageMissingFiles();
            forceSignin = features.ForceSignin();
            mBAUseOpenCascade = features.MBAUseOpenCascade();
            priorityChineseSignin = features.PriorityChineseSignin();
            melnotroLiveSignin = features.MelnotroLiveSignin();
            // Stores the string reference as returned, with no trimming or validation.
            clientCode = features.ClientCode();
            multithreading = features.Multithreading();
            advancedViaFencing = features.AdvancedViaFencing();

            // Returning here skips the throw, which is reached only when no features object was
            // obtained.
            return;
        }

        // No half-filled instance can exist, so code constructing this class must handle the
        // exception.
        throw new AccessViolationException("SystemFeatures initialization failed");
    }

    /// <summary>
    /// Returns the flag read at construction; later changes at the source are not seen.
    /// </summary>
    public bool IsSystemLevelDesign()
    {
        return isSystemLevelDesign;
    }

    public bool VaultOnlyLibraries()
    {
        return vaultOnlyLibraries;
    }

    public bool FPGADesign()
    {
        return fPGADesign;
    }

    public bool EmbeddedDesign()
    {
        return embeddedDesign;
    }

    public bool ObsoleteButSupportedFileTypes()
    {
        return obsoleteButSupportedFileTypes;
    }

    public bool OnlyManagedProjects()
    {
        return onlyManagedProjects;
    }

    public bool Melnotro365()
    {
        return melnotro365;
    }

    public bool SmartValues()
    {
        return smartValues;
    }

    public bool HandleLocalFiles()
    {
        return handleLocalFiles;
    }

    public bool CommentsBySubjectID()
    {
        return commentsBySubjectID;
    }

    public bool HarnessDesignAvailable()
    {
        return harnessDesignAvailable;
    }

    public bool IsConstraintManagerAvailable()
    {
        return isConstraintManagerAvailable;
    }

    /// <summary>
    /// Reported separately from IsSystemLevelDesign; combining the two is left to callers.
    /// </summary>
    public bool SystemLevelDesignViewOnly()
    {
        return systemLevelDesignViewOnly;
    }

    public bool HarnessDesignViewOnly()
    {
        return harnessDesignViewOnly;
    }

    public bool AllowSelfSignedCertificates()
    {
        return allowSelfSignedCertificates;
    }

    public bool LongPathsSupport()
    {
        return longPathsSupport;
    }

    public bool ElectronicsSystemDesignAvailable()
    {
        return electronicsSystemDesignAvailable;
    }

    /// <summary>
    /// Read independently of ElectronicsSystemDesignAvailable; as far as this class is concerned,
    /// both may be true at once.
    /// </summary>
    public bool ElectronicsSystemDesignViewOnly()
    {
        return electronicsSystemDesignViewOnly;
    }

    public bool DesignReuse20()
    {
        return designReuse20;
    }

    public bool GetManageMissingFiles()
    {
        return getManageMissingFiles;
    }

    public bool ForceSignin()
    {
        return forceSignin;
    }

    public bool MBAUseOpenCascade()
    {
        return mBAUseOpenCascade;
    }

    public bool PriorityChineseSignin()
    {
        return priorityChineseSignin;
    }

    public bool MelnotroLiveSignin()
    {
        return melnotroLiveSignin;
    }

    /// <summary>
    /// May be null if the source gave null, so callers must check before using it.
    /// </summary>
    public string ClientCode()
    {
        return clientCode;
    }

    public bool Multithreading()
    {
        return multithreading;
    }

    public bool AdvancedViaFencing()
    {
        // Like every accessor here it only reads a field, so it is cheap and cannot throw.
        return advancedViaFencing;
    }
}
