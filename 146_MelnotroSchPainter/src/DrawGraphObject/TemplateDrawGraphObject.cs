/*
 * Draws a template as a group, and draws its object variants only during multi-variant export.
 */
namespace Melnotro.Sch.Painter.DrawGraphObject
{
    internal class TemplateDrawGraphObject : GroupDrawGraphObject
    {
        protected override bool NeedDrawObjectVariants(DrawObjectInfo grafObject, ISchPainterContext context)
        {
            return context.Settings.IsMultiVariantExport;
        }
    }
}
