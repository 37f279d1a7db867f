namespace Scanner
{
    partial class ConnectionPropertiesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label7 = new System.Windows.Forms.Label();
            this.endAddrNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.startAddrNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeoutTextBox = new System.Windows.Forms.TextBox();
            this.devicePortComboBox = new System.Windows.Forms.ComboBox();
            this.portGroupBox = new System.Windows.Forms.GroupBox();
            this.speedGroupBox = new System.Windows.Forms.GroupBox();
            this.speedCheckBox8 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox7 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox6 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox5 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox4 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox3 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox2 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox1 = new System.Windows.Forms.CheckBox();
            this.speedCheckBox0 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.timeoutDescLabel = new System.Windows.Forms.Label();
            this.autoTimeoutCheckBox = new System.Windows.Forms.CheckBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.endAddrNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startAddrNumericUpDown)).BeginInit();
            this.portGroupBox.SuspendLayout();
            this.speedGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(19, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "по";
            // 
            // endAddrNumericUpDown
            // 
            this.endAddrNumericUpDown.Location = new System.Drawing.Point(40, 64);
            this.endAddrNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.endAddrNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.endAddrNumericUpDown.Name = "endAddrNumericUpDown";
            this.endAddrNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.endAddrNumericUpDown.TabIndex = 12;
            this.endAddrNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "с";
            // 
            // startAddrNumericUpDown
            // 
            this.startAddrNumericUpDown.Location = new System.Drawing.Point(40, 29);
            this.startAddrNumericUpDown.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.startAddrNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.startAddrNumericUpDown.Name = "startAddrNumericUpDown";
            this.startAddrNumericUpDown.Size = new System.Drawing.Size(69, 20);
            this.startAddrNumericUpDown.TabIndex = 10;
            this.startAddrNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // timeoutTextBox
            // 
            this.timeoutTextBox.Location = new System.Drawing.Point(18, 56);
            this.timeoutTextBox.Name = "timeoutTextBox";
            this.timeoutTextBox.Size = new System.Drawing.Size(91, 20);
            this.timeoutTextBox.TabIndex = 4;
            // 
            // devicePortComboBox
            // 
            this.devicePortComboBox.FormattingEnabled = true;
            this.devicePortComboBox.Location = new System.Drawing.Point(18, 29);
            this.devicePortComboBox.Name = "devicePortComboBox";
            this.devicePortComboBox.Size = new System.Drawing.Size(121, 21);
            this.devicePortComboBox.TabIndex = 1;
            // 
            // portGroupBox
            // 
            this.portGroupBox.Controls.Add(this.devicePortComboBox);
            this.portGroupBox.Location = new System.Drawing.Point(21, 12);
            this.portGroupBox.Name = "portGroupBox";
            this.portGroupBox.Size = new System.Drawing.Size(156, 73);
            this.portGroupBox.TabIndex = 2;
            this.portGroupBox.TabStop = false;
            this.portGroupBox.Text = "Порт";
            // 
            // speedGroupBox
            // 
            this.speedGroupBox.Controls.Add(this.speedCheckBox8);
            this.speedGroupBox.Controls.Add(this.speedCheckBox7);
            this.speedGroupBox.Controls.Add(this.speedCheckBox6);
            this.speedGroupBox.Controls.Add(this.speedCheckBox5);
            this.speedGroupBox.Controls.Add(this.speedCheckBox4);
            this.speedGroupBox.Controls.Add(this.speedCheckBox3);
            this.speedGroupBox.Controls.Add(this.speedCheckBox2);
            this.speedGroupBox.Controls.Add(this.speedCheckBox1);
            this.speedGroupBox.Controls.Add(this.speedCheckBox0);
            this.speedGroupBox.Location = new System.Drawing.Point(21, 108);
            this.speedGroupBox.Name = "speedGroupBox";
            this.speedGroupBox.Size = new System.Drawing.Size(156, 245);
            this.speedGroupBox.TabIndex = 3;
            this.speedGroupBox.TabStop = false;
            this.speedGroupBox.Text = "Скорость";
            // 
            // speedCheckBox8
            // 
            this.speedCheckBox8.AutoSize = true;
            this.speedCheckBox8.Location = new System.Drawing.Point(18, 213);
            this.speedCheckBox8.Name = "speedCheckBox8";
            this.speedCheckBox8.Size = new System.Drawing.Size(62, 17);
            this.speedCheckBox8.TabIndex = 8;
            this.speedCheckBox8.Text = "115200";
            this.speedCheckBox8.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox7
            // 
            this.speedCheckBox7.AutoSize = true;
            this.speedCheckBox7.Location = new System.Drawing.Point(18, 190);
            this.speedCheckBox7.Name = "speedCheckBox7";
            this.speedCheckBox7.Size = new System.Drawing.Size(56, 17);
            this.speedCheckBox7.TabIndex = 7;
            this.speedCheckBox7.Text = "57600";
            this.speedCheckBox7.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox6
            // 
            this.speedCheckBox6.AutoSize = true;
            this.speedCheckBox6.Location = new System.Drawing.Point(18, 167);
            this.speedCheckBox6.Name = "speedCheckBox6";
            this.speedCheckBox6.Size = new System.Drawing.Size(56, 17);
            this.speedCheckBox6.TabIndex = 6;
            this.speedCheckBox6.Text = "38400";
            this.speedCheckBox6.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox5
            // 
            this.speedCheckBox5.AutoSize = true;
            this.speedCheckBox5.Location = new System.Drawing.Point(18, 144);
            this.speedCheckBox5.Name = "speedCheckBox5";
            this.speedCheckBox5.Size = new System.Drawing.Size(56, 17);
            this.speedCheckBox5.TabIndex = 5;
            this.speedCheckBox5.Text = "28800";
            this.speedCheckBox5.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox4
            // 
            this.speedCheckBox4.AutoSize = true;
            this.speedCheckBox4.Location = new System.Drawing.Point(18, 121);
            this.speedCheckBox4.Name = "speedCheckBox4";
            this.speedCheckBox4.Size = new System.Drawing.Size(56, 17);
            this.speedCheckBox4.TabIndex = 4;
            this.speedCheckBox4.Text = "19200";
            this.speedCheckBox4.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox3
            // 
            this.speedCheckBox3.AutoSize = true;
            this.speedCheckBox3.Location = new System.Drawing.Point(18, 98);
            this.speedCheckBox3.Name = "speedCheckBox3";
            this.speedCheckBox3.Size = new System.Drawing.Size(50, 17);
            this.speedCheckBox3.TabIndex = 3;
            this.speedCheckBox3.Text = "9600";
            this.speedCheckBox3.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox2
            // 
            this.speedCheckBox2.AutoSize = true;
            this.speedCheckBox2.Location = new System.Drawing.Point(18, 75);
            this.speedCheckBox2.Name = "speedCheckBox2";
            this.speedCheckBox2.Size = new System.Drawing.Size(50, 17);
            this.speedCheckBox2.TabIndex = 2;
            this.speedCheckBox2.Text = "4800";
            this.speedCheckBox2.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox1
            // 
            this.speedCheckBox1.AutoSize = true;
            this.speedCheckBox1.Location = new System.Drawing.Point(18, 52);
            this.speedCheckBox1.Name = "speedCheckBox1";
            this.speedCheckBox1.Size = new System.Drawing.Size(50, 17);
            this.speedCheckBox1.TabIndex = 1;
            this.speedCheckBox1.Text = "2400";
            this.speedCheckBox1.UseVisualStyleBackColor = true;
            // 
            // speedCheckBox0
            // 
            this.speedCheckBox0.AutoSize = true;
            this.speedCheckBox0.Location = new System.Drawing.Point(18, 29);
            this.speedCheckBox0.Name = "speedCheckBox0";
            this.speedCheckBox0.Size = new System.Drawing.Size(50, 17);
            this.speedCheckBox0.TabIndex = 0;
            this.speedCheckBox0.Text = "1200";
            this.speedCheckBox0.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.startAddrNumericUpDown);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.endAddrNumericUpDown);
            this.groupBox1.Location = new System.Drawing.Point(202, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 105);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Modbus адрес";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.timeoutDescLabel);
            this.groupBox2.Controls.Add(this.autoTimeoutCheckBox);
            this.groupBox2.Controls.Add(this.timeoutTextBox);
            this.groupBox2.Location = new System.Drawing.Point(202, 137);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(156, 96);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Таймаут";
            // 
            // timeoutDescLabel
            // 
            this.timeoutDescLabel.AutoSize = true;
            this.timeoutDescLabel.Location = new System.Drawing.Point(115, 59);
            this.timeoutDescLabel.Name = "timeoutDescLabel";
            this.timeoutDescLabel.Size = new System.Drawing.Size(21, 13);
            this.timeoutDescLabel.TabIndex = 6;
            this.timeoutDescLabel.Text = "мс";
            // 
            // autoTimeoutCheckBox
            // 
            this.autoTimeoutCheckBox.AutoSize = true;
            this.autoTimeoutCheckBox.Location = new System.Drawing.Point(18, 23);
            this.autoTimeoutCheckBox.Name = "autoTimeoutCheckBox";
            this.autoTimeoutCheckBox.Size = new System.Drawing.Size(50, 17);
            this.autoTimeoutCheckBox.TabIndex = 9;
            this.autoTimeoutCheckBox.Text = "Авто";
            this.autoTimeoutCheckBox.UseVisualStyleBackColor = true;
            this.autoTimeoutCheckBox.CheckedChanged += new System.EventHandler(this.autoTimeoutCheckBox_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(12, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(124, 17);
            this.radioButton1.TabIndex = 7;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Последовательный";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(12, 46);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(67, 17);
            this.radioButton2.TabIndex = 7;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Бабочка";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton1);
            this.groupBox4.Controls.Add(this.radioButton2);
            this.groupBox4.Location = new System.Drawing.Point(202, 249);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(156, 104);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Перебор";
            // 
            // ConnectionPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 376);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.speedGroupBox);
            this.Controls.Add(this.portGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionPropertiesForm";
            this.Text = "Настройки соединения";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConnectionPropertiesForm_FormClosing);
            this.Load += new System.EventHandler(this.ConnectionPropertiesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.endAddrNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startAddrNumericUpDown)).EndInit();
            this.portGroupBox.ResumeLayout(false);
            this.speedGroupBox.ResumeLayout(false);
            this.speedGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown endAddrNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown startAddrNumericUpDown;
        private System.Windows.Forms.TextBox timeoutTextBox;
        private System.Windows.Forms.ComboBox devicePortComboBox;
        private System.Windows.Forms.GroupBox portGroupBox;
        private System.Windows.Forms.GroupBox speedGroupBox;
        private System.Windows.Forms.CheckBox speedCheckBox8;
        private System.Windows.Forms.CheckBox speedCheckBox7;
        private System.Windows.Forms.CheckBox speedCheckBox6;
        private System.Windows.Forms.CheckBox speedCheckBox5;
        private System.Windows.Forms.CheckBox speedCheckBox4;
        private System.Windows.Forms.CheckBox speedCheckBox3;
        private System.Windows.Forms.CheckBox speedCheckBox2;
        private System.Windows.Forms.CheckBox speedCheckBox1;
        private System.Windows.Forms.CheckBox speedCheckBox0;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label timeoutDescLabel;
        private System.Windows.Forms.CheckBox autoTimeoutCheckBox;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.GroupBox groupBox4;
    }
}
