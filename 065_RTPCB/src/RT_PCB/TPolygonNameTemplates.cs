/*
 * Enumerates four naming templates as byte values 0 to 3 in declaration order. First and Last
 * bracket that range for loops and range checks.
 */
namespace RT_PCB
{
    public enum TPolygonNameTemplates : byte
    {
        eTemplate_NetNameLXXPXXX,
        eTemplate_LXXNetNamePXXX,
        eTemplate_NetNameLayerNamePXXX,
        eTemplate_LayerNameNetNamePXXX,
    }

    public static class TPolygonNameTemplatesConsts
    {
        public const TPolygonNameTemplates First = TPolygonNameTemplates.eTemplate_NetNameLXXPXXX;
        public const TPolygonNameTemplates Last = TPolygonNameTemplates.eTemplate_LayerNameNetNamePXXX;
    }
}
