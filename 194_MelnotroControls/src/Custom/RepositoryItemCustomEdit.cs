/*
 * Repository item behind SearchBoxControl. It registers the editor name "SearchBox" with
 * DevExpress, linked to SearchBoxControl, and creates a CustomViewInfo so the prompt text takes
 * the appearance ForeColor.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;


namespace Melnotro.Controls.Custom
{
    [UserRepositoryItem("RegisterCustomEdit")]
    public class RepositoryItemCustomEdit : RepositoryItemButtonEdit
    {
        public const string CustomEditName = "SearchBox";
        static RepositoryItemCustomEdit() { RegisterCustomEdit(); }
        public RepositoryItemCustomEdit() { }
        public override string EditorTypeName { get { return CustomEditName; } }
        public static void RegisterCustomEdit()
        {
            // The registration names ButtonEditViewInfo, while CreateViewInfo below returns
            // CustomViewInfo for items of this type.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(SearchBoxControl),
                typeof(RepositoryItemCustomEdit), typeof(ButtonEditViewInfo),
                new ButtonEditPainter(), true, null));
        }

        public override BaseEditViewInfo CreateViewInfo()
        {
            return new CustomViewInfo(this);
        }
    }
}
