namespace Scanner.Device.Series92
{
	using Device.Tools;
	using Scanner;

	public partial class ConfigForm92XX
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm92XX));
			this.deviceSpeedLabel = new System.Windows.Forms.Label();
			this.deviceSpeedComboBox = new System.Windows.Forms.ComboBox();
			this.deviceNumberLabel = new System.Windows.Forms.Label();
			this.deviceNumberNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.displayMeasureTimeLabel = new System.Windows.Forms.Label();
			this.displayMeasureTimeComboBox = new System.Windows.Forms.ComboBox();
			this.brigtnessLabel = new System.Windows.Forms.Label();
			this.brigtnessTrackBar = new System.Windows.Forms.TrackBar();
			this.relayUpTresholdValueTextBox1 = new System.Windows.Forms.TextBox();
			this.relayUpTresholdValueLabel1 = new System.Windows.Forms.Label();
			this.relayDownTresholdValueLabel1 = new System.Windows.Forms.Label();
			this.relayDownTresholdValueTextBox1 = new System.Windows.Forms.TextBox();
			this.relayDownTresholdValueTextBox2 = new System.Windows.Forms.TextBox();
			this.relayUpTresholdValueTextBox2 = new System.Windows.Forms.TextBox();
			this.relayDelayLabel1 = new System.Windows.Forms.Label();
			this.relayDelayTextBox = new System.Windows.Forms.TextBox();
			this.saveButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.brigtnessValueLabel = new System.Windows.Forms.Label();
			this.maxVisibleValueTextBox = new System.Windows.Forms.TextBox();
			this.scaleLabel = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.descriptionTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.displaySensitivityValueLabel = new System.Windows.Forms.Label();
			this.displaySensitivityValueTextBox = new System.Windows.Forms.TextBox();
			this.setpointRelayLabel1 = new System.Windows.Forms.Label();
			this.setpointRelayLabel2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.indicatorTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.minVisibleValueTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.deviceSurveyPictureBox = new System.Windows.Forms.PictureBox();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.файлToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.analogOutputTypeComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pointNumericUpDownExt = new NumericUpDownExt();
			((System.ComponentModel.ISupportInitialize)(this.deviceNumberNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brigtnessTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deviceSurveyPictureBox)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pointNumericUpDownExt)).BeginInit();
			this.SuspendLayout();
			// 
			// deviceSpeedLabel
			// 
			this.deviceSpeedLabel.AutoSize = true;
			this.deviceSpeedLabel.Location = new System.Drawing.Point(13, 26);
			this.deviceSpeedLabel.Name = "deviceSpeedLabel";
			this.deviceSpeedLabel.Size = new System.Drawing.Size(55, 13);
			this.deviceSpeedLabel.TabIndex = 0;
			this.deviceSpeedLabel.Text = "Скорость";
			// 
			// deviceSpeedComboBox
			// 
			this.deviceSpeedComboBox.DisplayMember = "115200";
			this.deviceSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.deviceSpeedComboBox.FormattingEnabled = true;
			this.deviceSpeedComboBox.Location = new System.Drawing.Point(74, 23);
			this.deviceSpeedComboBox.Name = "deviceSpeedComboBox";
			this.deviceSpeedComboBox.Size = new System.Drawing.Size(64, 21);
			this.deviceSpeedComboBox.TabIndex = 1;
			// 
			// deviceNumberLabel
			// 
			this.deviceNumberLabel.AutoSize = true;
			this.deviceNumberLabel.Location = new System.Drawing.Point(165, 26);
			this.deviceNumberLabel.Name = "deviceNumberLabel";
			this.deviceNumberLabel.Size = new System.Drawing.Size(41, 13);
			this.deviceNumberLabel.TabIndex = 2;
			this.deviceNumberLabel.Text = "Номер";
			// 
			// deviceNumberNumericUpDown
			// 
			this.deviceNumberNumericUpDown.Location = new System.Drawing.Point(226, 24);
			this.deviceNumberNumericUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.deviceNumberNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.deviceNumberNumericUpDown.Name = "deviceNumberNumericUpDown";
			this.deviceNumberNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.deviceNumberNumericUpDown.TabIndex = 3;
			this.deviceNumberNumericUpDown.Value = new decimal(new int[] { 255, 0, 0, 0 });
			// 
			// displayMeasureTimeLabel
			// 
			this.displayMeasureTimeLabel.AutoSize = true;
			this.displayMeasureTimeLabel.Location = new System.Drawing.Point(13, 122);
			this.displayMeasureTimeLabel.Name = "displayMeasureTimeLabel";
			this.displayMeasureTimeLabel.Size = new System.Drawing.Size(111, 13);
			this.displayMeasureTimeLabel.TabIndex = 9;
			this.displayMeasureTimeLabel.Text = "Время измерения, с";
			// 
			// displayMeasureTimeComboBox
			// 
			this.displayMeasureTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.displayMeasureTimeComboBox.FormattingEnabled = true;
			this.displayMeasureTimeComboBox.Items.AddRange(new object[] { "1", "2", "3", "4" });
			this.displayMeasureTimeComboBox.Location = new System.Drawing.Point(168, 119);
			this.displayMeasureTimeComboBox.Name = "displayMeasureTimeComboBox";
			this.displayMeasureTimeComboBox.Size = new System.Drawing.Size(64, 21);
			this.displayMeasureTimeComboBox.TabIndex = 10;
			// 
			// brigtnessLabel
			// 
			this.brigtnessLabel.AutoSize = true;
			this.brigtnessLabel.Location = new System.Drawing.Point(13, 183);
			this.brigtnessLabel.Name = "brigtnessLabel";
			this.brigtnessLabel.Size = new System.Drawing.Size(50, 13);
			this.brigtnessLabel.TabIndex = 13;
			this.brigtnessLabel.Text = "Яркость";
			// 
			// brigtnessTrackBar
			// 
			this.brigtnessTrackBar.Cursor = System.Windows.Forms.Cursors.Default;
			this.brigtnessTrackBar.Location = new System.Drawing.Point(160, 174);
			this.brigtnessTrackBar.Maximum = 31;
			this.brigtnessTrackBar.Minimum = 1;
			this.brigtnessTrackBar.Name = "brigtnessTrackBar";
			this.brigtnessTrackBar.Size = new System.Drawing.Size(121, 45);
			this.brigtnessTrackBar.TabIndex = 14;
			this.brigtnessTrackBar.Value = 1;
			this.brigtnessTrackBar.ValueChanged += new System.EventHandler(this.brigtnessTrackBar_ValueChanged);
			// 
			// relayUpTresholdValueTextBox1
			// 
			this.relayUpTresholdValueTextBox1.Location = new System.Drawing.Point(261, 66);
			this.relayUpTresholdValueTextBox1.MaxLength = 10;
			this.relayUpTresholdValueTextBox1.Name = "relayUpTresholdValueTextBox1";
			this.relayUpTresholdValueTextBox1.Size = new System.Drawing.Size(70, 20);
			this.relayUpTresholdValueTextBox1.TabIndex = 6;
			this.relayUpTresholdValueTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// relayUpTresholdValueLabel1
			// 
			this.relayUpTresholdValueLabel1.AutoSize = true;
			this.relayUpTresholdValueLabel1.Location = new System.Drawing.Point(258, 50);
			this.relayUpTresholdValueLabel1.Name = "relayUpTresholdValueLabel1";
			this.relayUpTresholdValueLabel1.Size = new System.Drawing.Size(87, 13);
			this.relayUpTresholdValueLabel1.TabIndex = 5;
			this.relayUpTresholdValueLabel1.Text = "Превышения, %";
			// 
			// relayDownTresholdValueLabel1
			// 
			this.relayDownTresholdValueLabel1.AutoSize = true;
			this.relayDownTresholdValueLabel1.Location = new System.Drawing.Point(157, 50);
			this.relayDownTresholdValueLabel1.Name = "relayDownTresholdValueLabel1";
			this.relayDownTresholdValueLabel1.Size = new System.Drawing.Size(85, 13);
			this.relayDownTresholdValueLabel1.TabIndex = 3;
			this.relayDownTresholdValueLabel1.Text = "Принижения, %";
			// 
			// relayDownTresholdValueTextBox1
			// 
			this.relayDownTresholdValueTextBox1.Location = new System.Drawing.Point(160, 66);
			this.relayDownTresholdValueTextBox1.MaxLength = 10;
			this.relayDownTresholdValueTextBox1.Name = "relayDownTresholdValueTextBox1";
			this.relayDownTresholdValueTextBox1.Size = new System.Drawing.Size(70, 20);
			this.relayDownTresholdValueTextBox1.TabIndex = 4;
			this.relayDownTresholdValueTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// relayDownTresholdValueTextBox2
			// 
			this.relayDownTresholdValueTextBox2.Location = new System.Drawing.Point(160, 92);
			this.relayDownTresholdValueTextBox2.MaxLength = 10;
			this.relayDownTresholdValueTextBox2.Name = "relayDownTresholdValueTextBox2";
			this.relayDownTresholdValueTextBox2.Size = new System.Drawing.Size(70, 20);
			this.relayDownTresholdValueTextBox2.TabIndex = 9;
			this.relayDownTresholdValueTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// relayUpTresholdValueTextBox2
			// 
			this.relayUpTresholdValueTextBox2.Location = new System.Drawing.Point(261, 92);
			this.relayUpTresholdValueTextBox2.MaxLength = 10;
			this.relayUpTresholdValueTextBox2.Name = "relayUpTresholdValueTextBox2";
			this.relayUpTresholdValueTextBox2.Size = new System.Drawing.Size(70, 20);
			this.relayUpTresholdValueTextBox2.TabIndex = 8;
			this.relayUpTresholdValueTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// relayDelayLabel1
			// 
			this.relayDelayLabel1.AutoSize = true;
			this.relayDelayLabel1.Location = new System.Drawing.Point(6, 22);
			this.relayDelayLabel1.Name = "relayDelayLabel1";
			this.relayDelayLabel1.Size = new System.Drawing.Size(97, 13);
			this.relayDelayLabel1.TabIndex = 0;
			this.relayDelayLabel1.Text = "Задержка реле, с";
			// 
			// relayDelayTextBox
			// 
			this.relayDelayTextBox.Location = new System.Drawing.Point(160, 19);
			this.relayDelayTextBox.MaxLength = 10;
			this.relayDelayTextBox.Name = "relayDelayTextBox";
			this.relayDelayTextBox.Size = new System.Drawing.Size(64, 20);
			this.relayDelayTextBox.TabIndex = 1;
			this.relayDelayTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.saveButton.Location = new System.Drawing.Point(271, 651);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 7;
			this.saveButton.Text = "Записать";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(362, 651);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "Закрыть";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// brigtnessValueLabel
			// 
			this.brigtnessValueLabel.AutoSize = true;
			this.brigtnessValueLabel.Location = new System.Drawing.Point(278, 183);
			this.brigtnessValueLabel.Name = "brigtnessValueLabel";
			this.brigtnessValueLabel.Size = new System.Drawing.Size(13, 13);
			this.brigtnessValueLabel.TabIndex = 15;
			this.brigtnessValueLabel.Text = "0";
			// 
			// maxVisibleValueTextBox
			// 
			this.maxVisibleValueTextBox.Location = new System.Drawing.Point(263, 32);
			this.maxVisibleValueTextBox.MaxLength = 10;
			this.maxVisibleValueTextBox.Name = "maxVisibleValueTextBox";
			this.maxVisibleValueTextBox.Size = new System.Drawing.Size(70, 20);
			this.maxVisibleValueTextBox.TabIndex = 4;
			this.maxVisibleValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// scaleLabel
			// 
			this.scaleLabel.AutoSize = true;
			this.scaleLabel.Location = new System.Drawing.Point(260, 16);
			this.scaleLabel.Name = "scaleLabel";
			this.scaleLabel.Size = new System.Drawing.Size(31, 13);
			this.scaleLabel.TabIndex = 3;
			this.scaleLabel.Text = "Верх";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Location = new System.Drawing.Point(24, 558);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.ReadOnly = true;
			this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.descriptionTextBox.Size = new System.Drawing.Size(415, 82);
			this.descriptionTextBox.TabIndex = 6;
			this.descriptionTextBox.Enter += new System.EventHandler(this.control_Enter);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(21, 539);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(179, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Описание выбранного параметра";
			// 
			// displaySensitivityValueLabel
			// 
			this.displaySensitivityValueLabel.AutoSize = true;
			this.displaySensitivityValueLabel.Location = new System.Drawing.Point(13, 151);
			this.displaySensitivityValueLabel.Name = "displaySensitivityValueLabel";
			this.displaySensitivityValueLabel.Size = new System.Drawing.Size(146, 13);
			this.displaySensitivityValueLabel.TabIndex = 11;
			this.displaySensitivityValueLabel.Text = "Порог чувствительности, %";
			// 
			// displaySensitivityValueTextBox
			// 
			this.displaySensitivityValueTextBox.Location = new System.Drawing.Point(167, 148);
			this.displaySensitivityValueTextBox.MaxLength = 10;
			this.displaySensitivityValueTextBox.Name = "displaySensitivityValueTextBox";
			this.displaySensitivityValueTextBox.Size = new System.Drawing.Size(64, 20);
			this.displaySensitivityValueTextBox.TabIndex = 12;
			this.displaySensitivityValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFilter_KeyPress);
			// 
			// setpointRelayLabel1
			// 
			this.setpointRelayLabel1.AutoSize = true;
			this.setpointRelayLabel1.Location = new System.Drawing.Point(7, 69);
			this.setpointRelayLabel1.Name = "setpointRelayLabel1";
			this.setpointRelayLabel1.Size = new System.Drawing.Size(59, 13);
			this.setpointRelayLabel1.TabIndex = 2;
			this.setpointRelayLabel1.Text = "Уставка 1";
			// 
			// setpointRelayLabel2
			// 
			this.setpointRelayLabel2.AutoSize = true;
			this.setpointRelayLabel2.Location = new System.Drawing.Point(6, 95);
			this.setpointRelayLabel2.Name = "setpointRelayLabel2";
			this.setpointRelayLabel2.Size = new System.Drawing.Size(59, 13);
			this.setpointRelayLabel2.TabIndex = 7;
			this.setpointRelayLabel2.Text = "Уставка 2";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 93);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(109, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Положение запятой";
			// 
			// indicatorTypeComboBox
			// 
			this.indicatorTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.indicatorTypeComboBox.FormattingEnabled = true;
			this.indicatorTypeComboBox.Items.AddRange(new object[] { "однополярный", "двуполярный" });
			this.indicatorTypeComboBox.Location = new System.Drawing.Point(167, 61);
			this.indicatorTypeComboBox.Name = "indicatorTypeComboBox";
			this.indicatorTypeComboBox.Size = new System.Drawing.Size(110, 21);
			this.indicatorTypeComboBox.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(83, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Тип индикации";
			// 
			// minVisibleValueTextBox
			// 
			this.minVisibleValueTextBox.Location = new System.Drawing.Point(167, 32);
			this.minVisibleValueTextBox.MaxLength = 10;
			this.minVisibleValueTextBox.Name = "minVisibleValueTextBox";
			this.minVisibleValueTextBox.Size = new System.Drawing.Size(70, 20);
			this.minVisibleValueTextBox.TabIndex = 2;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 35);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(127, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Номинальное значение";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(164, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(27, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Низ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.deviceSpeedComboBox);
			this.groupBox1.Controls.Add(this.deviceSpeedLabel);
			this.groupBox1.Controls.Add(this.deviceNumberLabel);
			this.groupBox1.Controls.Add(this.deviceNumberNumericUpDown);
			this.groupBox1.Location = new System.Drawing.Point(24, 36);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(413, 61);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Порт";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.displayMeasureTimeLabel);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.brigtnessLabel);
			this.groupBox2.Controls.Add(this.brigtnessTrackBar);
			this.groupBox2.Controls.Add(this.minVisibleValueTextBox);
			this.groupBox2.Controls.Add(this.displayMeasureTimeComboBox);
			this.groupBox2.Controls.Add(this.brigtnessValueLabel);
			this.groupBox2.Controls.Add(this.maxVisibleValueTextBox);
			this.groupBox2.Controls.Add(this.indicatorTypeComboBox);
			this.groupBox2.Controls.Add(this.scaleLabel);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.displaySensitivityValueTextBox);
			this.groupBox2.Controls.Add(this.pointNumericUpDownExt);
			this.groupBox2.Controls.Add(this.displaySensitivityValueLabel);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Location = new System.Drawing.Point(24, 103);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(413, 220);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Индикация";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.relayDelayLabel1);
			this.groupBox3.Controls.Add(this.relayUpTresholdValueLabel1);
			this.groupBox3.Controls.Add(this.relayDownTresholdValueTextBox2);
			this.groupBox3.Controls.Add(this.relayDownTresholdValueLabel1);
			this.groupBox3.Controls.Add(this.relayUpTresholdValueTextBox2);
			this.groupBox3.Controls.Add(this.relayDownTresholdValueTextBox1);
			this.groupBox3.Controls.Add(this.relayDelayTextBox);
			this.groupBox3.Controls.Add(this.relayUpTresholdValueTextBox1);
			this.groupBox3.Controls.Add(this.setpointRelayLabel1);
			this.groupBox3.Controls.Add(this.setpointRelayLabel2);
			this.groupBox3.Location = new System.Drawing.Point(24, 329);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(413, 129);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Реле";
			// 
			// deviceSurveyPictureBox
			// 
			this.deviceSurveyPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.deviceSurveyPictureBox.Location = new System.Drawing.Point(233, 651);
			this.deviceSurveyPictureBox.Margin = new System.Windows.Forms.Padding(2);
			this.deviceSurveyPictureBox.Name = "deviceSurveyPictureBox";
			this.deviceSurveyPictureBox.Size = new System.Drawing.Size(24, 24);
			this.deviceSurveyPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.deviceSurveyPictureBox.TabIndex = 43;
			this.deviceSurveyPictureBox.TabStop = false;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.файлToolStripMenuItem });
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(460, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip";
			// 
			// файлToolStripMenuItem
			// 
			this.файлToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.OpenFileToolStripMenuItem, this.saveFileToolStripMenuItem });
			this.файлToolStripMenuItem.Name = "файлToolStripMenuItem";
			this.файлToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.файлToolStripMenuItem.Text = "Файл";
			// 
			// OpenFileToolStripMenuItem
			// 
			this.OpenFileToolStripMenuItem.Name = "OpenFileToolStripMenuItem";
			this.OpenFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
			this.OpenFileToolStripMenuItem.Text = "Открыть конфигурацию";
			this.OpenFileToolStripMenuItem.Click += new System.EventHandler(this.openFileButton_Click);
			// 
			// saveFileToolStripMenuItem
			// 
			this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
			this.saveFileToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
			this.saveFileToolStripMenuItem.Text = "Сохранить конфигурацию";
			this.saveFileToolStripMenuItem.Click += new System.EventHandler(this.saveFileButton_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.analogOutputTypeComboBox);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Location = new System.Drawing.Point(24, 464);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(413, 60);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Аналоговый выход";
			// 
			// analogOutputTypeComboBox
			// 
			this.analogOutputTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.analogOutputTypeComboBox.FormattingEnabled = true;
			this.analogOutputTypeComboBox.Items.AddRange(new object[] { "отсутствует", "однополярный", "двуполярный" });
			this.analogOutputTypeComboBox.Location = new System.Drawing.Point(160, 24);
			this.analogOutputTypeComboBox.Name = "analogOutputTypeComboBox";
			this.analogOutputTypeComboBox.Size = new System.Drawing.Size(117, 21);
			this.analogOutputTypeComboBox.TabIndex = 54;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(5, 27);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(133, 13);
			this.label4.TabIndex = 53;
			this.label4.Text = "Тип аналогового выхода";
			// 
			// pointNumericUpDownExt
			// 
			this.pointNumericUpDownExt.BackColor = System.Drawing.SystemColors.Window;
			this.pointNumericUpDownExt.Location = new System.Drawing.Point(167, 91);
			this.pointNumericUpDownExt.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
			this.pointNumericUpDownExt.Name = "pointNumericUpDownExt";
			this.pointNumericUpDownExt.ReadOnly = true;
			this.pointNumericUpDownExt.Size = new System.Drawing.Size(64, 20);
			this.pointNumericUpDownExt.TabIndex = 8;
			// 
			// ConfigForm92XX
			// 
			this.AcceptButton = this.saveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(460, 687);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.deviceSurveyPictureBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.descriptionTextBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(476, 575);
			this.Name = "ConfigForm92XX";
			this.Text = "Настройка прибора ";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm92XX_FormClosing);
			this.Load += new System.EventHandler(this.ConfigForm92XX_Load);
			((System.ComponentModel.ISupportInitialize)(this.deviceNumberNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brigtnessTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deviceSurveyPictureBox)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pointNumericUpDownExt)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Label deviceSpeedLabel;
		private System.Windows.Forms.ComboBox deviceSpeedComboBox;
		private System.Windows.Forms.Label deviceNumberLabel;
		private System.Windows.Forms.NumericUpDown deviceNumberNumericUpDown;
		private System.Windows.Forms.Label displayMeasureTimeLabel;
		private System.Windows.Forms.ComboBox displayMeasureTimeComboBox;
		private System.Windows.Forms.Label brigtnessLabel;
		private System.Windows.Forms.TrackBar brigtnessTrackBar;
		private System.Windows.Forms.TextBox relayUpTresholdValueTextBox1;
		private System.Windows.Forms.Label relayUpTresholdValueLabel1;
		private System.Windows.Forms.Label relayDownTresholdValueLabel1;
		private System.Windows.Forms.TextBox relayDownTresholdValueTextBox1;
		private System.Windows.Forms.TextBox relayDownTresholdValueTextBox2;
		private System.Windows.Forms.TextBox relayUpTresholdValueTextBox2;
		private System.Windows.Forms.Label relayDelayLabel1;
		private System.Windows.Forms.TextBox relayDelayTextBox;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label brigtnessValueLabel;
		private System.Windows.Forms.TextBox maxVisibleValueTextBox;
		private System.Windows.Forms.Label scaleLabel;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox descriptionTextBox;
		private System.Windows.Forms.Label displaySensitivityValueLabel;
		private System.Windows.Forms.TextBox displaySensitivityValueTextBox;
		private System.Windows.Forms.Label setpointRelayLabel2;
		private System.Windows.Forms.Label setpointRelayLabel1;
		private System.Windows.Forms.PictureBox deviceSurveyPictureBox;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label2;
		private NumericUpDownExt pointNumericUpDownExt;
		private System.Windows.Forms.ComboBox indicatorTypeComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox minVisibleValueTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem файлToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveFileToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox analogOutputTypeComboBox;
		private System.Windows.Forms.Label label4;
	}
}
