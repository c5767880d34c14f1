/*
 * Binds a dialog's controls to CAD project properties by control name: on load each TextBox,
 * ComboBox and DatePicker is filled from `icad.GetParameterValue` under its own `Name`, and OK
 * writes them back through `icad.WriteValue` under the same names. Controls are located by walking
 * the window's logical tree, so adding a property usually only needs a control whose `Name` equals
 * the parameter name. The letter (Литера) combo boxes form a chain in which each box offers only
 * the values after its predecessor's choice. The window cannot work without the `ICadProperties`
 * given to the constructor.
 */
namespace ProjectPropertiesSpace
{
    using Melnotro.Controls.Wpf;
    using IProjectPropertiesCAD;
    using OptionsWindow;
    using ResourceProperties;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using CheckBox = Melnotro.Controls.Wpf.CheckBox;
    using ComboBox = Melnotro.Controls.Wpf.ComboBox;
    using DatePicker = Melnotro.Controls.Wpf.DatePicker;
    using MessageBox = Melnotro.Controls.Wpf.MessageBox;
    using TextBox = Melnotro.Controls.Wpf.TextBox;
    using Window = Melnotro.Controls.Wpf.Window;

    public partial class ProjectPropertiesWindow : Window
    {
        /// <summary>
        /// Source and target of every property read and write; set once in the constructor.
        /// </summary>
        private ICadProperties icad;
        /// <summary>
        /// Shared item list for the four change-instruction combo boxes, assigned in form_load.
        /// </summary>
        private string[] sheetValues;
        /// <summary>
        /// Hidden controls are written as empty strings, so properties behind collapsed parts of
        /// the form are cleared rather than kept.
        /// </summary>
        private void WriteProperties(object sender, RoutedEventArgs e)
        {
            foreach(var x in GetLogicalChildCollection<ComboBox>(this))
            {
                icad.WriteValue(x.Name, x.IsVisible ? x.Text : "");
            }
            foreach(var x in GetLogicalChildCollection<TextBox>(this))
            {
                icad.WriteValue(x.Name, x.IsVisible ? x.Text : "");
                switch(x.Name)
                {
                    // The box name cannot contain dots, so its value is also stored under the
                    // dotted property name, whether or not the box is visible.
                    case "ПервПримен":
                        icad.WriteValue("Перв.Примен.", x.Text);
                        break;
                    case "Наименование":
                        // The name is wrapped at 28 characters into at most three property slots;
                        // unused slots get "" and any fourth or later part is not written.
                        string[] parts=razbivka_name(x.Text, 28);
                        for(int i=0; i<3; i++)
                        {
                            icad.WriteValue("Наименование"+(i+1).ToString(), i<parts.Length ? parts[i] : "");
                        }
                        break;
                }
            }
            foreach(var x in GetLogicalChildCollection<DatePicker>(this))
            {
                icad.WriteValue(x.Name, x.IsVisible ? x.Text : "");
            }
            // Properties are re-read before the combined value is built, so it is made from the
            // stored values, e.g. "Обозначение" followed by the document code such as "Э3".
            icad.ReadProperties();
            icad.WriteValue("Обозначение_Код", icad.GetParameterValue("Обозначение")+icad.GetParameterValue("Код_документа_SCH"));
        }
        /// <summary>
        /// Wraps text into lines by whole words; every line except the last keeps a trailing space
        /// so joining the parts restores the spacing. Example with 28: "Усилитель мощности звуковой
        /// частоты" (35 chars) gives "Усилитель мощности звуковой " (27 + space) and "частоты",
        /// since adding "частоты" would reach 35.
        /// </summary>
        private string[] razbivka_name(string text, int maxLength)
        {
            var lines=new List<string>();
            string[] result;
            string[] words=text.Trim().Split(' ');
            if(words.Length==0)
                return new string[] { "" };
            string line=words[0];
            // The untrimmed text is returned whole when it already fits or is one word, so a
            // single word longer than the limit is not split.
            if(text.Length<=maxLength || words.Length==1)
            {
                result=new string[] { text };
            }
            else
            {
                for(int i=1; i<words.Length; i++)
                {
                    if((line+" "+words[i]).Length>maxLength)
                    {
                        lines.Add(line);
                        line=words[i];
                    }
                    else
                    {
                        line=line+" "+words[i];
                    }
                }
                lines.Add(line);
                result=new string[lines.Count];
                for(int i=0; i<lines.Count; i++)
                {
                    result[i]=i==lines.Count-1 ? lines[i] : lines[i]+" ";
                }
            }
            return result;
        }
        public void OnClickCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
        public void OnclickOk(object sender, RoutedEventArgs e)
        {
            WriteProperties(sender, e);
            Close();
        }
        /// <summary>
        /// The order of Литера items matters: select_litera treats the first ("") and last entries
        /// as ends of the chain.
        /// </summary>
        public ProjectPropertiesWindow(ICadProperties icad)
        {
            this.icad = icad;
            InitializeComponent();
            sheetValues = new string[] { "-", "Зам.", "Нов.", "Все", "" };
            this.Литера.ItemsSource = new string[] { "", "П", "Э", "Т", "О", "О1", "О2", "А", "Б" };
        }
        /// <summary>
        /// A document's checkbox is ticked when its change-number text box is non-empty, so this
        /// must run after the text boxes are filled.
        /// </summary>
        private void LoadCheckBox()
        {
            foreach(var x in GetLogicalChildCollection<CheckBox>(this))
            {
                string nameObj=string.Empty;
                switch(x.Content)
                {
                    case "Схема":
                        nameObj="Порядковый_номер_изменения";
                        break;
                    case "Перечень элементов":
                        nameObj="Порядковый_номер_изменения_ПЭ3";
                        break;
                    case "Ведомость покупных":
                        nameObj="Порядковый_номер_изменения_ВП";
                        break;
                    case "Спецификация":
                        nameObj="Порядковый_номер_изменения_СП";
                        break;
                }
                foreach(var obj in GetLogicalChildCollection<TextBox>(this))
                {
                    if(obj.Name.Equals(nameObj))
                        x.IsChecked=!string.IsNullOrEmpty(obj.Text);
                }
            }
        }
        private void form_load(object sender, RoutedEventArgs e)
        {
            var settings=new Settings("Settings.xml");
            icad.ReadProperties();
            // Suggested combo box values come from Settings.xml next to the executing assembly,
            // the same file open_settings_click opens.
            var controlsXML=new WindowsPeport.ControlsXML(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+"\\Settings.xml");
            foreach(var x in GetLogicalChildCollection<TextBox>(this))
            {
                // The dotted property name cannot be a control name, so this box reads
                // "Перв.Примен." instead of its own name.
                if(x.Name.Equals("ПервПримен"))
                {
                    x.Text=icad.GetParameterValue("Перв.Примен.");
                    continue;
                }
                x.Text=icad.GetParameterValue(x.Name);
            }
            LoadCheckBox();
            Указания_изменение.ItemsSource=sheetValues;
            Указания_изменение_ВП.ItemsSource=sheetValues;
            Указания_изменение_ПЭ3.ItemsSource=sheetValues;
            Указания_изменение_СП.ItemsSource=sheetValues;
            foreach(var x in GetLogicalChildCollection<ComboBox>(this))
            {
                string p=icad.GetParameterValue(x.Name);
                // The current value goes first and Distinct keeps first occurrences, so the stored
                // value leads the list with no duplicate from the settings file.
                var collecttion=new List<string>();
                collecttion.Add(p);
                var temp=controlsXML.GetCollectionByName(x.Name);
                if(temp!=null)
                    collecttion.AddRange(temp);
                temp=collecttion.Select(x=>x).Distinct().ToArray();
                // Items are added only to editable boxes; the text is set to the stored value for
                // every box.
                if(x.IsEditable)
                {
                    foreach(var item in temp)
                        x.Items.Add(item);
                }
                x.Text=p;
            }
            foreach(var x in GetLogicalChildCollection<DatePicker>(this))
            {
                x.Text=icad.GetParameterValue(x.Name);
            }
        }
        /// <summary>
        /// Collects every logical descendant of type T into one flat list via the list-filling
        /// overload; used here to find controls by type and name.
        /// </summary>
        public static List<T> GetLogicalChildCollection<T>(object parent) where T : DependencyObject
        {
            List<T> logicalCollection=new List<T>();
            GetLogicalChildCollection<T>(parent as DependencyObject, logicalCollection);
            return logicalCollection;
        }
        private void select_litera(object sender, SelectionChangedEventArgs e)
        {
            var L1 = (ComboBox)sender;
            var L2 = GetLogicalChildCollection<ComboBox>(this).Find(x => x.Name.Equals("Литера2"));
            // Choosing the empty first entry or the last entry leaves nothing to follow, so
            // Литера2 is emptied and disabled.
            if (L1.SelectedIndex == L1.Items.Count - 1 || L1.SelectedIndex==0)
            {
                L2.Text = "";
                L2.IsEnabled = false;
            }
            else
            {
                L2.IsEnabled = true;
                L2.Items.Clear();
                string s = L1.Text;
                int index = L1.SelectedIndex;
                // Литера2 gets only the entries after the chosen one, e.g. choosing "Т" (index 3)
                // offers "О", "О1", "О2", "А", "Б".
                for (int i = 0; i < L1.Items.Count; i++)
                {
                    if (i > index)
                    {
                        L2.Items.Add((L1.Items[i] as string).ToString());
                    }
                }
            }
            // Any change of the first letter resets Литера3, so a stale third letter cannot remain
            // from an earlier chain.
            var L3 = GetLogicalChildCollection<ComboBox>(this).Find(x => x.Name.Equals("Литера3"));
            L3.Items.Clear();
            L3.IsEnabled = false;
            L3.Text = "";
       }

        private void select_litera2(object sender, SelectionChangedEventArgs e)
        {
            var L2 = (ComboBox)sender;
            var L3 = GetLogicalChildCollection<ComboBox>(this).Find(x => x.Name.Equals("Литера3"));
            // Selecting the last entry disables Литера3; an empty list with no selection also
            // matches, since -1 equals 0 - 1.
            if (L2.SelectedIndex == L2.Items.Count-1)
            {
                L3.Text= "";
                L3.IsEnabled = false;
                return;
            }
            L3.IsEnabled = true;
            L3.Items.Clear();
            string s = L2.Text;
            int index = L2.SelectedIndex;
            // Same pattern as select_litera: Литера3 offers only entries after Литера2's choice.
            for (int i = 0; i < L2.Items.Count; i++)
            {
                if (i > index)
                {
                    L3.Items.Add((L2.Items[i] as string).ToString());
                }
            }
        }

        private void select_litera3(object sender, SelectionChangedEventArgs e)
        {

        }

        private void open_settings_click(object sender, RoutedEventArgs e)
        {
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Settings.xml";
            if (File.Exists(path))
            {
                Process.Start("notepad.exe", path);
                return;
            }
            MessageBox.Show("Файла по пути " + path + " не существует!", "Файла не существует", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void open_options_click(object sender, RoutedEventArgs e)
        {
            new OptionWindow().ShowDialog();
        }

        private void select_vid_sch(object sender, SelectionChangedEventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            var form = GetLogicalChildCollection<TextBox>(this).Find(x => x.Name.Equals("Код_документа_SCH"));
            // The document code is "Э" plus the selected index, e.g. index 3 gives "Э3";
            // WriteProperties later appends it to "Обозначение".
            form.Text = "Э" + box.SelectedIndex.ToString();
        }

        /// <summary>
        /// Escape closes without writing, the same as Cancel.
        /// </summary>
        private void WPF_AD_PP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }
    }
}
