/// 文件名：RealNumberTextBox.cs
/// 描 述：实数输入框
/// 备 注：（1）测试多文本类型实数输入框（2）textType可为整型、实数或带单位的实数
 
using System;
using System.Globalization;
using System.Windows.Forms;
using PDNA.Common;
using System.ComponentModel;
using System.Linq;
namespace UITest
{
    /// <summary>
    /// 多文本类型实数输入文本框
    /// </summary>
    public class RealNumberTextBox : TextBox
    {
        #region 自动生成 ！！！（不要轻易手动修改里面的代码）
        /// <summary>
        /// Designer component container; Dispose releases it only when managed resources are being
        /// disposed and it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;//系统自动生成实例

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RealNumberTextBox
            // 
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RealNumberTextBox_KeyPress);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.RealNumberTextBox_Validating);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        public RealNumberTextBox()
        {
            // InitializeComponent right-aligns the text and wires the KeyPress filter and the
            // Validating normalizer; without it the box accepts any text.
            InitializeComponent();  //初始化，调用系统自动生成函数（绞不要轻易修改自动生成部分）
        }
        /// <summary>
        /// 文本转化为数值型
        /// </summary>
        /// <returns></returns>
        public double TextValue
        {
            // Reading the value has a side effect: Text is replaced by the normalized string that
            // StringUtils returns along with the parsed number.
            get
            {
                string newValueString;
                double realValue = StringUtils.TextValueStringToDouble(Text, out newValueString);
                Text = newValueString;
                return realValue;
            }
            set
            {
                // Formatting depends on TextType, and changing TextType later does not reformat,
                // so set TextType before assigning a value.
                Text = StringUtils.DoubleToTextValueString(value, TextType);
            }
        }

        /// <summary>
        /// 只允许输入数值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RealNumberTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Symbols come from the current culture, so under a culture whose decimal separator is
            // a comma, the comma key passes as the decimal point and the period key is rejected.
            string decimalSymbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;//小数点' '.' '符号
            string groupSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;//分组' ',' '符号
            string negativeSymbol = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;//负号' '-' '符号
            string pressChar = e.KeyChar.ToString();//按下键
            //允许的符号
            char[] validChars = { 'T', 'G', 'M', 'K', 'm', 'u', 'n', 'p', 'f', 'a' };

            // Digits always pass, whatever the text type; only non-digit keys are filtered below.
            if (!Char.IsDigit(e.KeyChar))//e.KeyChar只有一个字符，可以克服copy/paste带来的数值不确定性
            {
                // The decimal point and minus sign pass for Decimal and UnitNumber boxes and are
                // blocked only in Integer boxes.
                if (pressChar.Equals(decimalSymbol) || pressChar.Equals(negativeSymbol))
                {
                    if (textType == StringUtils.NumberTextType.Integer)//整型值不允许输入小数和负号
                    {
                        e.Handled = true;//不用担心之前被截掉的，因水为有符号的小数点等符号都是被截掉的原因是无法转化为整型值
                    }
                    
                }
                else if (e.KeyChar != (char)Keys.Back)
                {
                    //如果是有单位的实数框，则要判断是否为允许的符号
                    if (!(textType == StringUtils.NumberTextType.UnitNumber && validChars.Contains(e.KeyChar)))
                    {
                        //判断ctrl或alt是否按下，按下时不做字符筛选；否则e.Handled = true，字符不被输入。
                        if ((System.Windows.Forms.Control.ModifierKeys & (Keys.Control | Keys.Alt)) == 0)//&是位与的意思。
                        {
                            // Reached for any key that is not Backspace, is not an allowed unit
                            // letter in a UnitNumber box, and is typed without Ctrl or Alt; for
                            // example 'x' in any box or 'K' in a Decimal box is swallowed,
                            // lowercase 'k' is rejected even in a UnitNumber box, and Ctrl+V still
                            // goes through.
                            e.Handled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 合法性校验，使得编辑框在输入过程中总是保持指定格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RealNumberTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs when focus leaves and rewrites Text with the adjusted string from StringUtils;
            // e.Cancel is never set, so focus always moves on even for bad input.
            if (TextType == StringUtils.NumberTextType.Integer)
            {
                int intValue;
                string adjustText;
                StringUtils.TryParseIntString(Text, out intValue, out adjustText);
                Text = adjustText;
            }
            else if (TextType == StringUtils.NumberTextType.Decimal)
            {
                double doubleValue;
                string adjustText;
                StringUtils.TryParseDoubleString(Text, out doubleValue, out adjustText);
                Text = adjustText;
            }
            else if (TextType == StringUtils.NumberTextType.UnitNumber)
            {
                double doubleValue;
                string adjustText;
                // Unit text is tried first; if it does not parse as a unit number, the text is
                // normalized as a plain decimal instead.
                if (StringUtils.TryParseDoubleUnitString(Text, out doubleValue, out adjustText))
                {
                    Text = adjustText;
                }
                else
                {
                    StringUtils.TryParseDoubleString(Text, out doubleValue, out adjustText);
                    Text = adjustText;
                }
            }
        }

        /// <summary>
        /// 数字文本类型
        /// </summary>
        public StringUtils.NumberTextType TextType
        {
            get
            {
                return (textType);
            }
            set
            {
                textType = value;
            }
        }
        /// <summary>
        /// Starts at the enum's default value until set; the key filter reads this field directly,
        /// while the validator goes through the property.
        /// </summary>
        private StringUtils.NumberTextType textType;
    }
}
