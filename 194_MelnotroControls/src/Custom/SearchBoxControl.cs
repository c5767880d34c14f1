/*
 * ButtonEdit that uses the "SearchBox" editor registration, so its Properties are a
 * RepositoryItemCustomEdit and it draws through CustomViewInfo.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;


namespace Melnotro.Controls.Custom
{
    public class SearchBoxControl : ButtonEdit
    {
        static SearchBoxControl() { RepositoryItemCustomEdit.RegisterCustomEdit(); }
        public override string EditorTypeName { get { return RepositoryItemCustomEdit.CustomEditName; } }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomEdit Properties { get { return base.Properties as RepositoryItemCustomEdit; } }
    }
}
