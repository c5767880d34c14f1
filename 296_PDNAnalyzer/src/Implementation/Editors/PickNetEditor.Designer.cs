namespace PDNAnalyzer.Implementation.Editors
{
    public partial class PickNetEditor
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private PDNAnalyzer.CommonControl.FilterTextBox filterTextBox;
        private UITest.RealNumberTextBox filterConnectionTextBox;
        private System.Windows.Forms.CheckBox filterCheckBox;
        private System.Windows.Forms.CheckBox filterByConnectPolyCheckBox;
        private System.Windows.Forms.CheckBox filterByMinCountCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.filterCheckBox = new System.Windows.Forms.CheckBox();
            this.filterByConnectPolyCheckBox = new System.Windows.Forms.CheckBox();
            this.filterByMinCountCheckBox = new System.Windows.Forms.CheckBox();
            this.filterTextBox = new PDNAnalyzer.CommonControl.FilterTextBox(this.components);
            this.filterConnectionTextBox = new UITest.RealNumberTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.Location = new System.Drawing.Point(3, 75);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new System.Drawing.Size(269, 256);
            this.dataGridView.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(114, 10);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(195, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // filterCheckBox
            // 
            this.filterCheckBox.AutoSize = true;
            this.filterCheckBox.Location = new System.Drawing.Point(3, 51);
            this.filterCheckBox.Name = "filterCheckBox";
            this.filterCheckBox.Size = new System.Drawing.Size(15, 14);
            this.filterCheckBox.TabIndex = 7;
            this.filterCheckBox.UseVisualStyleBackColor = true;
            this.filterCheckBox.CheckedChanged += new System.EventHandler(this.FilterControlStatusChanged);
            // 
            // filterByConnectPolyCheckBox
            // 
            this.filterByConnectPolyCheckBox.AutoSize = true;
            this.filterByConnectPolyCheckBox.Checked = true;
            this.filterByConnectPolyCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filterByConnectPolyCheckBox.Location = new System.Drawing.Point(3, 4);
            this.filterByConnectPolyCheckBox.Name = "filterByConnectPolyCheckBox";
            this.filterByConnectPolyCheckBox.Size = new System.Drawing.Size(262, 17);
            this.filterByConnectPolyCheckBox.TabIndex = 5;
            this.filterByConnectPolyCheckBox.Text = "Only display nets connected to planes &&  polygons";
            this.filterByConnectPolyCheckBox.UseVisualStyleBackColor = true;
            this.filterByConnectPolyCheckBox.CheckedChanged += new System.EventHandler(this.FilterControlStatusChanged);
            // 
            // filterByMinCountCheckBox
            // 
            this.filterByMinCountCheckBox.AutoSize = true;
            this.filterByMinCountCheckBox.Checked = true;
            this.filterByMinCountCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filterByMinCountCheckBox.Location = new System.Drawing.Point(3, 27);
            this.filterByMinCountCheckBox.Name = "filterByMinCountCheckBox";
            this.filterByMinCountCheckBox.Size = new System.Drawing.Size(164, 17);
            this.filterByMinCountCheckBox.TabIndex = 6;
            this.filterByMinCountCheckBox.Text = "Filter by min # of connections";
            this.filterByMinCountCheckBox.UseVisualStyleBackColor = true;
            this.filterByMinCountCheckBox.CheckedChanged += new System.EventHandler(this.FilterControlStatusChanged);
            // 
            // filterTextBox
            // 
            this.filterTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.filterTextBox.Location = new System.Drawing.Point(24, 48);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(247, 20);
            this.filterTextBox.TabIndex = 9;
            this.filterTextBox.Text = "<Filter By Name>";
            this.filterTextBox.TextChanged += new System.EventHandler(this.FilterControlStatusChanged);
            // 
            // filterConnectionTextBox
            // 
            this.filterConnectionTextBox.Location = new System.Drawing.Point(183, 25);
            this.filterConnectionTextBox.Name = "filterConnectionTextBox";
            this.filterConnectionTextBox.Size = new System.Drawing.Size(89, 20);
            this.filterConnectionTextBox.TabIndex = 8;
            this.filterConnectionTextBox.Text = "3";
            this.filterConnectionTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.filterConnectionTextBox.TextType = PDNA.Common.StringUtils.NumberTextType.Integer;
            this.filterConnectionTextBox.TextValue = 3D;
            this.filterConnectionTextBox.TextChanged += new System.EventHandler(this.FilterControlStatusChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dataGridView);
            this.panel1.Controls.Add(this.filterTextBox);
            this.panel1.Controls.Add(this.filterByMinCountCheckBox);
            this.panel1.Controls.Add(this.filterConnectionTextBox);
            this.panel1.Controls.Add(this.filterByConnectPolyCheckBox);
            this.panel1.Controls.Add(this.filterCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(276, 337);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.okButton);
            this.panel2.Controls.Add(this.cancelButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 337);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(276, 44);
            this.panel2.TabIndex = 11;
            // 
            // PickNetEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "PickNetEditor";
            this.Size = new System.Drawing.Size(276, 381);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
