using System;
using System.ComponentModel.Composition;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// The PCB host's product flags (006's IProductSpecificFlags, which the designer's change
    /// detection imports and no file implemented; written from its caller): the host's designs carry
    /// no variants (the board exporter sets none), so no variant flag is set. No caller reads a flag's
    /// text.
    /// </summary>
    [Export(typeof(IProductSpecificFlags))]
    internal class PlatformProductSpecificFlags : IProductSpecificFlags
    {
        public bool this[PSF index] => false;

        public string GetString(PSF flag) => throw new NotSupportedException("No file reads a product flag's text.");
    }
}
