/*
 * Supplies a fixed feature set behind ISystemFeatures. Every method returns a readonly field set
 * in its declaration, so the answers never change during an instance's lifetime. Nothing is read
 * from configuration, licensing or the container. Three switches answer true: self-signed
 * certificates, long paths, and electronics system design as view-only. The client code is an
 * empty string, and every other switch answers false. Callers consulting this object therefore see
 * most optional features as off.
 */
using RT_ProductFeatureInterfaces;

namespace Melnotro.Sch.DataModel.Utils
{
    /// <summary>
    /// ISystemFeatures implementation for internal use when IoC container doesn't contain any implementation or when IoC container isn't created yet.
    /// </summary>
    public class InternalSystemFeatures : ISystemFeatures
    {
        /// <summary>
        /// These two platform-level switches are enabled; the only other true value is
        /// electronicsSystemDesignViewOnly further down.
        /// </summary>
        readonly bool allowSelfSignedCertificates = true;
        readonly bool longPathsSupport = true;

        /// <summary>
        /// Design-domain and product switches default to off, so code consulting this object takes
        /// the path for an absent feature.
        /// </summary>
        readonly bool isSystemLevelDesign = false;
        readonly bool vaultOnlyLibraries = false;
        readonly bool fpgaDesign = false;
        readonly bool embeddedDesign = false;
        readonly bool obsoleteButSupportedFileTypes = false;
        readonly bool onlyManagedProjects = false;
        readonly bool melnotro365 = false;
        readonly bool smartValues = false;
        readonly bool handleLocalFiles = false;
        readonly bool commentsBySubjectID = false;
        readonly bool harnessDesignAvailable = false;
        readonly bool isConstraintManagerAvailable = false;
        readonly bool systemLevelDesignViewOnly = false;
        readonly bool harnessDesignViewOnly = false;
        readonly bool electronicsSystemDesignAvailable = false;
        /// <summary>
        /// Reported true although electronicsSystemDesignAvailable is false, so a caller checking
        /// both sees the feature as unavailable yet flagged view-only.
        /// </summary>
        readonly bool electronicsSystemDesignViewOnly = true;
        readonly bool designReuse20 = false;
        readonly bool manageMissingFiles = false;
        readonly bool forceSignin = false;
        readonly bool mbaUseOpenCascade = false;
        readonly bool priorityChineseSignin = false;
        readonly bool melnotroLiveSignin = false;
        /// <summary>
        /// Returned as is by ClientCode(), so callers get an empty string, not null.
        /// </summary>
        readonly string clientCode = string.Empty;
        readonly bool multithreading = false;
        readonly bool advancedViaFencing = false;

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
            return fpgaDesign;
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

        public bool SystemLevelDesignViewOnly()
        {
            return systemLevelDesignViewOnly;
        }

        public bool HarnessDesignViewOnly()
        {
            return harnessDesignViewOnly;
        }

        public bool ElectronicsSystemDesignAvailable()
        {
            return electronicsSystemDesignAvailable;
        }

        public bool AllowSelfSignedCertificates()
        {
            return allowSelfSignedCertificates;
        }

        public bool LongPathsSupport()
        {
            return longPathsSupport;
        }

        public bool ElectronicsSystemDesignViewOnly()
        {
            return electronicsSystemDesignViewOnly;
        }

        public bool DesignReuse20()
        {
            return designReuse20;
        }
        /// <summary>
        /// Unlike its siblings this getter carries a Get prefix, but it likewise just returns its
        /// field.
        /// </summary>
        public bool GetManageMissingFiles()
        {
            return manageMissingFiles;
        }

        public bool ForceSignin()
        {
            return forceSignin;
        }

        public bool MBAUseOpenCascade()
        {
            return mbaUseOpenCascade;
        }

        public bool PriorityChineseSignin()
        {
            return priorityChineseSignin;
        }

        public bool MelnotroLiveSignin()
        {
            return melnotroLiveSignin;
        }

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
            return advancedViaFencing;
        }
    }
}
