/*
 * View info that draws the null-value prompt in the editor's own appearance ForeColor instead of
 * the usual prompt color.
 */
using System.Drawing;
using DevExpress.XtraEditors.ViewInfo;


namespace Melnotro.Controls.Custom
{
    public class CustomViewInfo : ButtonEditViewInfo
    {
        public CustomViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item) { }
        protected override Color NullValuePromptForeColor
        {
            get { return OwnerEdit.Properties.Appearance.ForeColor; }
        }
    }
}
