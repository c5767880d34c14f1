/*
 * Holds schematic enumerations for symmetry axes, figure group kinds, cell kinds, text alignment,
 * view mode, orientation and pin direction. Each reserves 0 for UNKNOWN, except SCHSymmetricAxis,
 * whose 0 is sxNone.
 */
namespace CRLib.SCH
{
    #region
    /// <summary>
    /// 对称轴枚举
    /// </summary>
    enum SCHSymmetricAxis
    {
        sxNone = 0,
        sxCenter = 1,
        sxYAxis = 2,
        sxXAxis = 3
    }

    /// <summary>
    /// 图形类型枚举
    /// </summary>
    enum SchFigureGroupType
    {
        /// <summary>
        /// Values here are implicit: UNKNOWN is 0 and each member adds one, so FRAM_FGP is 12.
        /// </summary>
        UNKNOWN = 0,
        SYMBOL_FGP,
        NET_FGP,
        BUS_FGP,
        TERM_FGP,
        TERMN_FGP,
        PINNUM_FGP,
        PROPERTY_FGP,
        TEXT_FGP,
        ARC_FGP,
        CIRC_FGP,
        LINE_FGP,
        FRAM_FGP
    }

    /// <summary>
    /// Cell类型
    /// </summary>
    enum SchCellType
    {
        UNKNOWN = 0,
        RIPPER,
        GENERIC
    }

    /// <summary>
    /// 文字水平对齐模式
    /// </summary>
    enum SchTextJustify
    {
        /// <summary>
        /// Explicit numbers pin each value, so reordering lines does not change what a stored
        /// integer means.
        /// </summary>
        UNKNOWN = 0,
        LOWERCENTER = 1,
        LOWERRIGHT = 2,
        LOWERLEFT = 3,
        CENTERLEFT = 4,
        CENTERRIGHT = 5,
        CENTERCENTER = 6,
        UPPERLEFT = 7,
        UPPERRIGHT = 8,
        UPPERCENTER = 9
    }

    /// <summary>
    /// Cell的显示模式
    /// </summary>
    enum SchViewType
    {
        UNKNOWN = 0,
        SCHEMATIC = 1,
        GRAPHIC = 2
    }

    /// <summary>
    /// 方向枚举
    /// </summary>
    enum SchOrientation
    {
        UNKNOWN = 0,
        R0 = 1,
        R90 = 2,
        R180 = 3,
        R270 = 4,
        MX = 5,
        MY = 6,
        MXR90 = 7,
        MYR90 = 8
    }

    /// <summary>
    /// 引脚方向枚举
    /// </summary>
    enum SchPortDirection
    {
        UNKNOWN = 0,
        INOUT = 1,
        INPUT = 2,
        OUTPUT = 3
    }
    #endregion
}
