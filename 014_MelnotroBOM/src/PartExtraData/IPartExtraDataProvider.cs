/*
 * An extra-data provider: a settable id, a name, and its icon as SVG and as 16 and 32 pixel PNG.
 */
using System;

namespace Melnotro.BOM.PartExtraData
{
    public interface IPartExtraDataProvider
    {
        string Id { get; set; }
        
        string Name { get; }
        
        Uri SvgIconUrl { get; }

        Uri PngIcon16x16Url { get; }

        Uri PngIcon32x32Url { get; }
    }
}
