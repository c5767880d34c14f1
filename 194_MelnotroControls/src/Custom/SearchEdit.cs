/*
 * Rounded search field that wraps a SearchBoxControl. It raises OnSearchButtonClick with the
 * current text when the glyph button is clicked or Enter is pressed. The handlers are wired in
 * InitializeComponent, and the constructor then replaces the button glyph with a copy of the
 * search image scaled for the current DPI.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Melnotro.Controls.Properties;


namespace Melnotro.Controls.Custom
{
    public partial class SearchEdit : BaseRoundedEdit
    {
        public Color TextColor
        {
            get { return searchBox.Properties.Appearance.ForeColor; }
            set
            {
                // The "Search" prompt also uses this ForeColor because SearchBoxControl draws
                // through CustomViewInfo.
                searchBox.Properties.Appearance.ForeColor = value;
                Invalidate();
            }
        }


        public SearchEdit()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates searchBox and its only button.
            double scaleIndex = DpiUtils.GetMultiplyScaleIndex(this);
            ResizeImage(scaleIndex);
        }

        private void ResizeImage(double scaleIndex)
        {
            // Buttons[0] is the single glyph button added by InitializeComponent; SearchButton
            // exposes the same object.
            EditorButton searchButton = searchBox.Properties.Buttons[0];
            Image searchImg = Resources.AdvancedSearchImage;
            Size imageSize = DpiUtils.GetScaledSize(scaleIndex, searchImg);
            Image resizedImage = DpiUtils.ResizeImage(searchImg, imageSize);
            searchButton.Image = resizedImage;
        }

        public delegate void SearchButtonClickedEventHandler(string filter);
        public event SearchButtonClickedEventHandler OnSearchButtonClick;
        private void ButtonEditGenericSearchQuickAccess_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The null-conditional call makes a click a no-op when nothing is subscribed.
            OnSearchButtonClick?.Invoke(searchBox.Text);
        }

        private void ButtonEditGenericSearchQuickAccess_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                OnSearchButtonClick?.Invoke(searchBox.Text);
        }

        protected override Color GetControlColor()
        {
            return searchBox.Properties.Appearance.BackColor;
        }

        public EditorButton SearchButton => searchBox.Properties.Buttons[0];
    }
}
