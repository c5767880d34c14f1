/*
 * Dialog for choosing which of three checks, coded 0, 1 and 2, go into Configuration.TestParam as
 * a comma-separated list. The constructor ticks the boxes for the codes already in TestParam. OK
 * collects the ticked boxes into a new Configuration and sets DialogResultat to OK. Cancel, Enter
 * or closing the window leave DialogResultat at Cancel and keep the Configuration that was passed
 * in. SetControls and ConfigButton_OnClick set CB_All from IsAllChecked, and CB_All_Checked copies
 * CB_All's state to the three boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstantSpace;

namespace GOSTBOM2.Config
{
    /// <summary>
    /// Логика взаимодействия для SelectConfCheck.xaml
    /// </summary>
    public partial class SelectConfCheck : Melnotro.Controls.Wpf.Window
    {
        public Configuration Configuration { get; private set; }

        public System.Windows.Forms.DialogResult DialogResultat { get { return dial_result; } }

        List<int> results = new List<int>();
        System.Windows.Forms.DialogResult dial_result = System.Windows.Forms.DialogResult.Cancel;

        public Configuration GetConfiguration()
        {
            return new Configuration()
            {
                TestParam = string.Join(",", results.ToArray())
            };

        }

        private void SetControls()
        {
            
            // Split and the LINQ Contains compare whole tokens, so "0,2" ticks the first and third
            // boxes and "10" ticks none. An empty TestParam splits to a single empty token and
            // ticks nothing.
            var prop = this.Configuration.TestParam.Split(',');
            CB_RPE.IsChecked = prop.Contains("0");
            CB_RLP.IsChecked = prop.Contains("1");
            CB_RSP.IsChecked = prop.Contains("2");
            CB_All.IsChecked = IsAllChecked;

        }

        public SelectConfCheck(Config.Configuration configuration)
        {
            this.Configuration = configuration;
            this.InitializeComponent();
            this.SetControls();
        }

        private void OnClickOk(object sender, RoutedEventArgs e)
        {
            dial_result = System.Windows.Forms.DialogResult.OK;
            results.Clear();
            if (CB_RPE.IsChecked == true) results.Add(0);
            if (CB_RLP.IsChecked == true) results.Add(1);
            if (CB_RSP.IsChecked == true) results.Add(2);
            // Codes are added in the fixed order 0, 1, 2, so ticking the first and third boxes
            // gives TestParam "0,2". The Configuration is built fresh, so only TestParam is set on
            // it.
            Configuration = GetConfiguration();
            this.Close();
        }

        private void ClickCancel(object sender, RoutedEventArgs e)
        {
            dial_result = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void CB_All_Checked(object sender, RoutedEventArgs e)
        {
            CB_RPE.IsChecked = CB_All.IsChecked;
            CB_RLP.IsChecked = CB_All.IsChecked;
            CB_RSP.IsChecked = CB_All.IsChecked;
        }

        private void SelectKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) this.Close();
        }

        private void ConfigButton_OnClick(object sender, RoutedEventArgs e)
        {
            CB_All.IsChecked = IsAllChecked;
        }

        private bool IsAllChecked
        {
            get
            {
                return
                    CB_RLP.IsChecked == true && CB_RPE.IsChecked == true && CB_RSP.IsChecked == true;
            }
        }
    }
}
