namespace Scanner
{
    partial class ConnectionPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.portLabel = new System.Windows.Forms.Label();
            this.speedLabel = new System.Windows.Forms.Label();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.speedComboBox = new System.Windows.Forms.ComboBox();
            this.numberLabel = new System.Windows.Forms.Label();
            this.numberNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.connectionPropertiesGroupBox = new System.Windows.Forms.GroupBox();
            this.checkButton = new System.Windows.Forms.Button();
            this.deviceSurveyPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numberNumericUpDown)).BeginInit();
            this.connectionPropertiesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSurveyPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(20, 39);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(32, 13);
            this.portLabel.TabIndex = 1;
            this.portLabel.Text = "Порт";
            // 
            // speedLabel
            // 
            this.speedLabel.AutoSize = true;
            this.speedLabel.Location = new System.Drawing.Point(20, 73);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(55, 13);
            this.speedLabel.TabIndex = 3;
            this.speedLabel.Text = "Скорость";
            // 
            // portComboBox
            // 
            this.portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Location = new System.Drawing.Point(80, 36);
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(81, 21);
            this.portComboBox.TabIndex = 4;
            // 
            // speedComboBox
            // 
            this.speedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speedComboBox.FormattingEnabled = true;
            this.speedComboBox.Location = new System.Drawing.Point(80, 70);
            this.speedComboBox.Name = "speedComboBox";
            this.speedComboBox.Size = new System.Drawing.Size(81, 21);
            this.speedComboBox.TabIndex = 5;
            // 
            // numberLabel
            // 
            this.numberLabel.AutoSize = true;
            this.numberLabel.Location = new System.Drawing.Point(20, 106);
            this.numberLabel.Name = "numberLabel";
            this.numberLabel.Size = new System.Drawing.Size(41, 13);
            this.numberLabel.TabIndex = 7;
            this.numberLabel.Text = "Номер";
            // 
            // numberNumericUpDown
            // 
            this.numberNumericUpDown.Location = new System.Drawing.Point(80, 104);
            this.numberNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numberNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numberNumericUpDown.Name = "numberNumericUpDown";
            this.numberNumericUpDown.Size = new System.Drawing.Size(55, 20);
            this.numberNumericUpDown.TabIndex = 8;
            this.numberNumericUpDown.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            // 
            // connectionPropertiesGroupBox
            // 
            this.connectionPropertiesGroupBox.Controls.Add(this.deviceSurveyPictureBox);
            this.connectionPropertiesGroupBox.Controls.Add(this.checkButton);
            this.connectionPropertiesGroupBox.Controls.Add(this.speedComboBox);
            this.connectionPropertiesGroupBox.Controls.Add(this.numberNumericUpDown);
            this.connectionPropertiesGroupBox.Controls.Add(this.portLabel);
            this.connectionPropertiesGroupBox.Controls.Add(this.numberLabel);
            this.connectionPropertiesGroupBox.Controls.Add(this.speedLabel);
            this.connectionPropertiesGroupBox.Controls.Add(this.portComboBox);
            this.connectionPropertiesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.connectionPropertiesGroupBox.Location = new System.Drawing.Point(0, 0);
            this.connectionPropertiesGroupBox.Name = "connectionPropertiesGroupBox";
            this.connectionPropertiesGroupBox.Size = new System.Drawing.Size(188, 185);
            this.connectionPropertiesGroupBox.TabIndex = 9;
            this.connectionPropertiesGroupBox.TabStop = false;
            this.connectionPropertiesGroupBox.Text = "Настройки соединения";
            // 
            // checkButton
            // 
            this.checkButton.Location = new System.Drawing.Point(80, 142);
            this.checkButton.Name = "checkButton";
            this.checkButton.Size = new System.Drawing.Size(81, 23);
            this.checkButton.TabIndex = 9;
            this.checkButton.Text = "Подключить";
            this.checkButton.UseVisualStyleBackColor = true;
            // 
            // deviceSurveyPictureBox
            // 
            this.deviceSurveyPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.deviceSurveyPictureBox.Location = new System.Drawing.Point(23, 141);
            this.deviceSurveyPictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.deviceSurveyPictureBox.Name = "deviceSurveyPictureBox";
            this.deviceSurveyPictureBox.Size = new System.Drawing.Size(24, 24);
            this.deviceSurveyPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.deviceSurveyPictureBox.TabIndex = 44;
            this.deviceSurveyPictureBox.TabStop = false;
            // 
            // ConnectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.connectionPropertiesGroupBox);
            this.Name = "ConnectionPanel";
            this.Size = new System.Drawing.Size(188, 185);
            ((System.ComponentModel.ISupportInitialize)(this.numberNumericUpDown)).EndInit();
            this.connectionPropertiesGroupBox.ResumeLayout(false);
            this.connectionPropertiesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSurveyPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.ComboBox portComboBox;
        private System.Windows.Forms.ComboBox speedComboBox;
        private System.Windows.Forms.Label numberLabel;
        private System.Windows.Forms.NumericUpDown numberNumericUpDown;
        private System.Windows.Forms.GroupBox connectionPropertiesGroupBox;
        private System.Windows.Forms.Button checkButton;
        private System.Windows.Forms.PictureBox deviceSurveyPictureBox;
    }
}
