using System;

using Melnotro.Designer.Mechatronic.Contracts;

using NLog;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Plain settings holder: until set, every boolean is false and the folder path is null.
    /// </summary>
    public class PlatformDesignDataConfiguration
    {
        /// <summary>
        /// Defines the local folder path used to upload test models.
        /// </summary>
        public String LocalTestModelsFolderPath { get; set; }

        /// <summary>
        /// Defines if the component parameters will be exported.
        /// </summary>
        public bool ExportComponentParameters { get; set; }

        /// <summary>
        /// Defines if copper will be exported.
        /// </summary>
        public bool ExportCopper { get; set; }

        /// <summary>
        /// Defines if only the top and bottom layers copper will be exported.
        /// </summary>
        public bool ExportTopAndBottomCopperOnly { get; set; }

        public bool ClosePcbsAfterLoad { get; set; }

    }
}
