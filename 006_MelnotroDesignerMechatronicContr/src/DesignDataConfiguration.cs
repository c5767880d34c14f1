/*
 * Settings holder with three mode flags and an untyped application-specific object, and no
 * behaviour of its own.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class DesignDataConfiguration
    {
        public bool Export3DBodyModelsToFolder { get; set; }

        public bool LocalFilesTestMode { get; set; }

        public bool ChangesDetectionMode { get; set; }

        public object ApplicationSpecificConfiguration { get; set; }
    }
}
