/*
 * Hosts a borderless CustomLookUpEdit inside a BaseRoundedEdit and forwards its Properties,
 * EditValue and EditValueChanged subscriptions straight to that inner editor.
 */
using System;

namespace Melnotro.Controls.ComboBox
{
    public partial class ExLookUpEdit : Melnotro.Controls.Custom.BaseRoundedEdit
    {
        public ExLookUpEdit()
        {
            InitializeComponent();
        }


        public DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit Properties
        {
            get { return lookUpEdit.Properties; }
        }

        public Object EditValue
        {
            get { return lookUpEdit.EditValue; }
            set { lookUpEdit.EditValue = value; }
        }

        /// <summary>
        /// Handlers are attached to the inner editor, so the sender they receive is the inner
        /// CustomLookUpEdit, not this control.
        /// </summary>
        public event EventHandler EditValueChanged
        {
            add { lookUpEdit.EditValueChanged += value; }
            remove { lookUpEdit.EditValueChanged -= value; }
        }

        /// <summary>
        /// Gives the base class the inner editor's BackColor, plus a 2-pixel inset on each side
        /// from the two padding overrides.
        /// </summary>
        protected override System.Drawing.Color GetControlColor()
        {
            return lookUpEdit.BackColor;
        }

        protected override int GetLeftRightPadding()
        {
            return 2;
        }
        protected override int GetTopBottomPadding()
        {
            return 2;
        }
    }
}
