/*
 * Lists string code pages: the default plus Shift-JIS (932) and Korean Hangeul (949).
 */
namespace Melnotro.Importers.Dratatia.Utils
{
    public enum StringCodePage
    {
        Default,
        SHIFTJIS_CHARSET = 932,
        HANGEUL_CHARSET = 949
    }
}
