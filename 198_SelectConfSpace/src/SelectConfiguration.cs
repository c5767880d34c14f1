using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
namespace SelectConfSpace
{
    /// <summary>
    /// Класс выбора конфигураций.
    /// </summary>
    public abstract class SelectConf
    {
        private Button vybor_conf; //кнопка выбора
        protected Form forma; //форма для всех элементов
        protected string[] control_names; //названия конфигураций
        protected Control[] boxes; //массив переключателей
        protected Label[] labels; //названия конфигураций возле переключателей
        //Инициализация массива переключателей.
        protected abstract void controls_initialization();
        //Реакция на нажатие на кнопку выбора.
        protected abstract void vybor(object sender, EventArgs e);
        /// <summary>
        /// Метод, возвращающий список выбранных конфигураций.
        /// </summary>
        public string[] configurations
        { get { return configuration_names.ToArray(); } }
        //Метод настройки формы выбора.
        private void forma_settings()
        {
            forma = new Form();
            forma.Text = "Выберите конфигурацию...";
            labels = new Label[control_names.Length];
            vybor_conf = new Button();
            // This runs the derived class's override before the derived constructor body. It works
            // only because derived field initializers such as `select_all` and
            // `configuration_names` have already run by then.
            controls_initialization();
            for (int i = 0; i < control_names.Length; i++)
            { //на форму переносятся переключствтели с их названиями
                boxes[i].Location = new Point(70, i * 20 + 30);
                boxes[i].AutoSize = true;
                labels[i] = new Label();
                // The label sits 15 pixels right of its box on the same row, so with X = 70 the
                // text starts at 85.
                labels[i].Location = new Point(boxes[i].Location.X + 15, boxes[i].Location.Y);
                labels[i].AutoSize = true;
                labels[i].Text = control_names[i];
                // Each pass overwrites the height, so the last row decides it. With three names
                // the last Y is 2*20+30 = 70, giving a height of 140. With no names the form keeps
                // its default height.
                forma.Height = boxes[i].Location.Y + 70;
                forma.Controls.Add(boxes[i]);
                forma.Controls.Add(labels[i]);
            }
            vybor_conf.Location = new Point(160, 20);
            vybor_conf.Text = "Выбрать";
            // The handler reads `labels` by the same index as `boxes`, so both arrays must stay
            // the same length and order.
            vybor_conf.Click += new EventHandler(vybor);
            forma.Controls.Add(vybor_conf);
            forma.MaximizeBox = false;
            forma.FormBorderStyle = FormBorderStyle.FixedDialog;
        }
        protected List<string> configuration_names = new List<string>();
        /// <summary>
        /// Создается класс SelectConf.
        /// </summary>
        /// <param name="parameters">Массив названий конфигураций.</param>
        public SelectConf(string[] parameters)
        {
            // The constructor does not return until the dialog closes, so `configurations` can be
            // read right after construction. If the window is closed without pressing the button,
            // the list stays empty.
            control_names = parameters;
            forma_settings();
            forma.ShowDialog();
        }
    }
    //Класс, в котором выбор конфигураций осуществляется посредством пометки конфигураций.
    public class SelectConfCheck : SelectConf
    {
        //Инициализация массива переключателей.
        protected override void controls_initialization()
        { 
            // Every box starts checked, which is why `select_all` also starts checked.
            boxes = new CheckBox[control_names.Length];
            for (int i = 0; i < control_names.Length; i++)
            { //По умолчанию выбираются все конфигурации.
                boxes[i] = new CheckBox();
                ((CheckBox)boxes[i]).Checked = true;
            }
            select_all.Location = new Point(70, 10);
            select_all.AutoSize = true;
            select_all.Checked = true;
            // For a CheckBox, Click fires after Checked has toggled, so the handler copies the new
            // state. Ticking single boxes never updates `select_all`.
            select_all.Click += new EventHandler(select_all_boxes);
            forma.Controls.Add(select_all);
        }
        //Переключатель всех конфигураций.
        CheckBox select_all = new CheckBox();
        //Метод переключения всех конфигураций.
        void select_all_boxes(object sender, EventArgs e)
        {
            // Every element is cast to CheckBox, so `boxes` must hold only CheckBoxes here.
            foreach (Control c in boxes)
                ((CheckBox)c).Checked = select_all.Checked;
        }
        //Реакция на нажатие на кнопку выбора.
        protected override void vybor(object sender, EventArgs e)
        {
            for (int i = 0; i < boxes.Length; i++)
                if (((CheckBox)boxes[i]).Checked)
                {
                    configuration_names.Add(labels[i].Text);
                }
            forma.Close();
        }
        /// <summary>
        /// Создается класс SelectConf.
        /// </summary>
        /// <param name="parameters">Массив названий конфигураций.</param>
        public SelectConfCheck(string[] parameters) : base(parameters) { }
        
    }
    /// <summary>
    /// Класс, в котором выбор конфигураций осуществляется посредством выбора одного из переключателей.
    /// </summary>
    public class SelectConfRadio : SelectConf
    {
        //Инициализация массива переключателей.
        protected override void controls_initialization()
        { 
            // All radio buttons share the form as their container, so checking one unchecks the
            // others.
            boxes = new RadioButton[control_names.Length];
            for (int i = 0; i < control_names.Length; i++)
                boxes[i] = new RadioButton();
            // The guard avoids an index error when the name list is empty.
            if (boxes.Length > 0)
                ((RadioButton)boxes[0]).Checked = true;
        }
        /// <summary>
        /// Метод, реализующий реакцию на нажатие на кнопку выбора.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void vybor(object sender, EventArgs e)
        {
            for (int i = 0; i < boxes.Length; i++)
                if ((((RadioButton)(boxes[i])).Checked))
                {
                    configuration_names.Add(labels[i].Text);
                    // At most one name is added, even if more than one button were checked.
                    break;
                }
            forma.Close();
        }

        /// <summary>
        /// Создается класс SelectConf.
        /// </summary>
        /// <param name="parameters">Массив названий конфигураций.</param>
        public SelectConfRadio(string[] parameters) : base(parameters) { }
    }
}
