namespace Scanner
{
    partial class MainForm
    {
        /// <summary>
        /// Контейнер компонентов формы
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.deviceOptionsDataGridView = new System.Windows.Forms.DataGridView();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.updateStatusColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.deviceNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceNoteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.speedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.showValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.measuredValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.relayColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.upRelayStateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.downRelayStateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.searchGroupBox = new System.Windows.Forms.GroupBox();
            this.timeLeftValueLabel = new System.Windows.Forms.Label();
            this.currentDeviceNumberValueLabel = new System.Windows.Forms.Label();
            this.currentSpeedValueLabel = new System.Windows.Forms.Label();
            this.timeLeftLabel = new System.Windows.Forms.Label();
            this.currentSpeedLabel = new System.Windows.Forms.Label();
            this.currentDeviceNumberLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.repeatCheckBox = new System.Windows.Forms.CheckBox();
            this.sequentialRadioButton = new System.Windows.Forms.RadioButton();
            this.butterflyRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.timeoutValueLabel = new System.Windows.Forms.Label();
            this.timeoutTrackBar = new System.Windows.Forms.TrackBar();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.allAddrCheckBox = new System.Windows.Forms.CheckBox();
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
            this.portGroupBox = new System.Windows.Forms.GroupBox();
            this.devicePortComboBox = new System.Windows.Forms.ComboBox();
            this.deviceSurveyButton = new System.Windows.Forms.Button();
            this.searchResultGroupBox = new System.Windows.Forms.GroupBox();
            this.infoButton = new System.Windows.Forms.Button();
            this.deviceSurveyPictureBox = new System.Windows.Forms.PictureBox();
            this.brigtnessTrackBar = new System.Windows.Forms.TrackBar();
            this.brigtnessLabel = new System.Windows.Forms.Label();
            this.searchResultButton = new System.Windows.Forms.Button();
            this.deviceListLabel = new System.Windows.Forms.Label();
            this.searchResultComboBox = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.mainPanel = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.searchProgressBar = new ProgressBarExt();
            this.devAddrRangeTextBox = new PHTextBox();
            this.logControl = new Scanner.Log.LogControl();
            ((System.ComponentModel.ISupportInitialize)(this.deviceOptionsDataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.searchGroupBox.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutTrackBar)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.speedGroupBox.SuspendLayout();
            this.portGroupBox.SuspendLayout();
            this.searchResultGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSurveyPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brigtnessTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.mainMenuStrip.SuspendLayout();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceOptionsDataGridView
            // 
            this.deviceOptionsDataGridView.AllowUserToAddRows = false;
            this.deviceOptionsDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceOptionsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.deviceOptionsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.deviceOptionsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceOptionsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.deviceOptionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deviceOptionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idColumn,
            this.updateStatusColumn,
            this.deviceNameColumn,
            this.deviceNoteColumn,
            this.deviceNumberColumn,
            this.speedColumn,
            this.showValueColumn,
            this.measuredValueColumn,
            this.relayColumn,
            this.upRelayStateColumn,
            this.downRelayStateColumn,
            this.descriptionColumn});
            this.deviceOptionsDataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.deviceOptionsDataGridView.GridColor = System.Drawing.SystemColors.Control;
            this.deviceOptionsDataGridView.Location = new System.Drawing.Point(14, 21);
            this.deviceOptionsDataGridView.Margin = new System.Windows.Forms.Padding(5);
            this.deviceOptionsDataGridView.MultiSelect = false;
            this.deviceOptionsDataGridView.Name = "deviceOptionsDataGridView";
            this.deviceOptionsDataGridView.ReadOnly = true;
            this.deviceOptionsDataGridView.RowHeadersVisible = false;
            this.deviceOptionsDataGridView.RowHeadersWidth = 25;
            this.deviceOptionsDataGridView.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.deviceOptionsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.deviceOptionsDataGridView.Size = new System.Drawing.Size(601, 356);
            this.deviceOptionsDataGridView.TabIndex = 30;
            this.deviceOptionsDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.deviceOptionsDataGridView_CellDoubleClick);
            this.deviceOptionsDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.deviceOptionsDataGridView_CellFormatting);
            this.deviceOptionsDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.deviceOptionsDataGridView_KeyDown);
            // 
            // idColumn
            // 
            this.idColumn.DataPropertyName = "DeviceId";
            this.idColumn.HeaderText = "Id";
            this.idColumn.Name = "idColumn";
            this.idColumn.ReadOnly = true;
            this.idColumn.Visible = false;
            this.idColumn.Width = 50;
            // 
            // updateStatusColumn
            // 
            this.updateStatusColumn.DataPropertyName = "UpdateStatus";
            this.updateStatusColumn.HeaderText = "Статус";
            this.updateStatusColumn.Name = "updateStatusColumn";
            this.updateStatusColumn.ReadOnly = true;
            this.updateStatusColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.updateStatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.updateStatusColumn.Width = 44;
            // 
            // deviceNameColumn
            // 
            this.deviceNameColumn.DataPropertyName = "DeviceName";
            this.deviceNameColumn.HeaderText = "Название";
            this.deviceNameColumn.Name = "deviceNameColumn";
            this.deviceNameColumn.ReadOnly = true;
            this.deviceNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceNameColumn.Width = 222;
            // 
            // deviceNoteColumn
            // 
            this.deviceNoteColumn.DataPropertyName = "DeviceNote";
            this.deviceNoteColumn.HeaderText = "Примечание";
            this.deviceNoteColumn.Name = "deviceNoteColumn";
            this.deviceNoteColumn.ReadOnly = true;
            this.deviceNoteColumn.Width = 115;
            // 
            // deviceNumberColumn
            // 
            this.deviceNumberColumn.DataPropertyName = "DeviceNumber";
            this.deviceNumberColumn.HeaderText = "Номер";
            this.deviceNumberColumn.Name = "deviceNumberColumn";
            this.deviceNumberColumn.ReadOnly = true;
            this.deviceNumberColumn.Width = 41;
            // 
            // speedColumn
            // 
            this.speedColumn.DataPropertyName = "PortSpeed";
            this.speedColumn.HeaderText = "Скорость";
            this.speedColumn.Name = "speedColumn";
            this.speedColumn.ReadOnly = true;
            this.speedColumn.Width = 62;
            // 
            // showValueColumn
            // 
            this.showValueColumn.DataPropertyName = "VisibleValue";
            this.showValueColumn.HeaderText = "Показания";
            this.showValueColumn.Name = "showValueColumn";
            this.showValueColumn.ReadOnly = true;
            this.showValueColumn.Width = 63;
            // 
            // measuredValueColumn
            // 
            this.measuredValueColumn.DataPropertyName = "MeasuredValue";
            this.measuredValueColumn.HeaderText = "Измеренное";
            this.measuredValueColumn.Name = "measuredValueColumn";
            this.measuredValueColumn.ReadOnly = true;
            this.measuredValueColumn.Width = 74;
            // 
            // relayColumn
            // 
            this.relayColumn.DataPropertyName = "HaveRelay";
            this.relayColumn.HeaderText = "Реле";
            this.relayColumn.Name = "relayColumn";
            this.relayColumn.ReadOnly = true;
            this.relayColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.relayColumn.Visible = false;
            // 
            // upRelayStateColumn
            // 
            this.upRelayStateColumn.DataPropertyName = "UpRelayState";
            this.upRelayStateColumn.HeaderText = "Уставка на превышение";
            this.upRelayStateColumn.Name = "upRelayStateColumn";
            this.upRelayStateColumn.ReadOnly = true;
            this.upRelayStateColumn.Width = 74;
            // 
            // downRelayStateColumn
            // 
            this.downRelayStateColumn.DataPropertyName = "DownRelayState";
            this.downRelayStateColumn.HeaderText = "Уставка на принижение";
            this.downRelayStateColumn.Name = "downRelayStateColumn";
            this.downRelayStateColumn.ReadOnly = true;
            this.downRelayStateColumn.Width = 74;
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionColumn.DataPropertyName = "DeviceDescription";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.descriptionColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.descriptionColumn.HeaderText = "Описание";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.ReadOnly = true;
            this.descriptionColumn.Visible = false;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.editToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(149, 48);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.infoToolStripMenuItem.Text = "Информация";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.editToolStripMenuItem.Text = "Настроить";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(176, 366);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(84, 23);
            this.searchButton.TabIndex = 6;
            this.searchButton.Text = "Поиск";
            this.searchButton.UseVisualStyleBackColor = true;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Location = new System.Drawing.Point(528, 389);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(87, 23);
            this.editButton.TabIndex = 4;
            this.editButton.Text = "Настроить";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // searchGroupBox
            // 
            this.searchGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.searchGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.searchGroupBox.Controls.Add(this.timeLeftValueLabel);
            this.searchGroupBox.Controls.Add(this.currentDeviceNumberValueLabel);
            this.searchGroupBox.Controls.Add(this.currentSpeedValueLabel);
            this.searchGroupBox.Controls.Add(this.timeLeftLabel);
            this.searchGroupBox.Controls.Add(this.currentSpeedLabel);
            this.searchGroupBox.Controls.Add(this.currentDeviceNumberLabel);
            this.searchGroupBox.Controls.Add(this.groupBox4);
            this.searchGroupBox.Controls.Add(this.searchProgressBar);
            this.searchGroupBox.Controls.Add(this.groupBox2);
            this.searchGroupBox.Controls.Add(this.groupBox3);
            this.searchGroupBox.Controls.Add(this.speedGroupBox);
            this.searchGroupBox.Controls.Add(this.portGroupBox);
            this.searchGroupBox.Controls.Add(this.searchButton);
            this.searchGroupBox.Location = new System.Drawing.Point(9, 7);
            this.searchGroupBox.Name = "searchGroupBox";
            this.searchGroupBox.Size = new System.Drawing.Size(277, 475);
            this.searchGroupBox.TabIndex = 0;
            this.searchGroupBox.TabStop = false;
            this.searchGroupBox.Text = "Поиск";
            // 
            // timeLeftValueLabel
            // 
            this.timeLeftValueLabel.AutoSize = true;
            this.timeLeftValueLabel.Location = new System.Drawing.Point(127, 433);
            this.timeLeftValueLabel.Name = "timeLeftValueLabel";
            this.timeLeftValueLabel.Size = new System.Drawing.Size(34, 13);
            this.timeLeftValueLabel.TabIndex = 12;
            this.timeLeftValueLabel.Text = "00:00";
            // 
            // currentDeviceNumberValueLabel
            // 
            this.currentDeviceNumberValueLabel.AutoSize = true;
            this.currentDeviceNumberValueLabel.Location = new System.Drawing.Point(127, 415);
            this.currentDeviceNumberValueLabel.Name = "currentDeviceNumberValueLabel";
            this.currentDeviceNumberValueLabel.Size = new System.Drawing.Size(13, 13);
            this.currentDeviceNumberValueLabel.TabIndex = 10;
            this.currentDeviceNumberValueLabel.Text = "0";
            // 
            // currentSpeedValueLabel
            // 
            this.currentSpeedValueLabel.AutoSize = true;
            this.currentSpeedValueLabel.Location = new System.Drawing.Point(127, 397);
            this.currentSpeedValueLabel.Name = "currentSpeedValueLabel";
            this.currentSpeedValueLabel.Size = new System.Drawing.Size(13, 13);
            this.currentSpeedValueLabel.TabIndex = 8;
            this.currentSpeedValueLabel.Text = "0";
            // 
            // timeLeftLabel
            // 
            this.timeLeftLabel.AutoSize = true;
            this.timeLeftLabel.Location = new System.Drawing.Point(12, 433);
            this.timeLeftLabel.Name = "timeLeftLabel";
            this.timeLeftLabel.Size = new System.Drawing.Size(105, 13);
            this.timeLeftLabel.TabIndex = 11;
            this.timeLeftLabel.Text = "Оставшееся время";
            // 
            // currentSpeedLabel
            // 
            this.currentSpeedLabel.AutoSize = true;
            this.currentSpeedLabel.Location = new System.Drawing.Point(12, 397);
            this.currentSpeedLabel.Name = "currentSpeedLabel";
            this.currentSpeedLabel.Size = new System.Drawing.Size(102, 13);
            this.currentSpeedLabel.TabIndex = 7;
            this.currentSpeedLabel.Text = "Текущая скорость";
            // 
            // currentDeviceNumberLabel
            // 
            this.currentDeviceNumberLabel.AutoSize = true;
            this.currentDeviceNumberLabel.Location = new System.Drawing.Point(12, 415);
            this.currentDeviceNumberLabel.Name = "currentDeviceNumberLabel";
            this.currentDeviceNumberLabel.Size = new System.Drawing.Size(87, 13);
            this.currentDeviceNumberLabel.TabIndex = 9;
            this.currentDeviceNumberLabel.Text = "Текущий номер";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.repeatCheckBox);
            this.groupBox4.Controls.Add(this.sequentialRadioButton);
            this.groupBox4.Controls.Add(this.butterflyRadioButton);
            this.groupBox4.Location = new System.Drawing.Point(115, 205);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(145, 142);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Перебор";
            // 
            // repeatCheckBox
            // 
            this.repeatCheckBox.AutoSize = true;
            this.repeatCheckBox.Location = new System.Drawing.Point(12, 73);
            this.repeatCheckBox.Name = "repeatCheckBox";
            this.repeatCheckBox.Size = new System.Drawing.Size(93, 17);
            this.repeatCheckBox.TabIndex = 8;
            this.repeatCheckBox.Text = "Циклический";
            this.toolTip.SetToolTip(this.repeatCheckBox, "Поиск осуществляется непрерывно");
            this.repeatCheckBox.UseVisualStyleBackColor = true;
            // 
            // sequentialRadioButton
            // 
            this.sequentialRadioButton.AutoSize = true;
            this.sequentialRadioButton.Checked = true;
            this.sequentialRadioButton.Location = new System.Drawing.Point(12, 22);
            this.sequentialRadioButton.Name = "sequentialRadioButton";
            this.sequentialRadioButton.Size = new System.Drawing.Size(124, 17);
            this.sequentialRadioButton.TabIndex = 7;
            this.sequentialRadioButton.TabStop = true;
            this.sequentialRadioButton.Text = "Последовательный";
            this.toolTip.SetToolTip(this.sequentialRadioButton, "Номера приборов перебираются по порядку");
            this.sequentialRadioButton.UseVisualStyleBackColor = true;
            // 
            // butterflyRadioButton
            // 
            this.butterflyRadioButton.AutoSize = true;
            this.butterflyRadioButton.Location = new System.Drawing.Point(12, 46);
            this.butterflyRadioButton.Name = "butterflyRadioButton";
            this.butterflyRadioButton.Size = new System.Drawing.Size(67, 17);
            this.butterflyRadioButton.TabIndex = 7;
            this.butterflyRadioButton.Text = "Бабочка";
            this.toolTip.SetToolTip(this.butterflyRadioButton, "Номера приборов перебираются в последовательности (1, 255, 2, 254...)  ");
            this.butterflyRadioButton.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.timeoutValueLabel);
            this.groupBox2.Controls.Add(this.timeoutTrackBar);
            this.groupBox2.Location = new System.Drawing.Point(115, 118);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(145, 81);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Таймаут";
            // 
            // timeoutValueLabel
            // 
            this.timeoutValueLabel.AutoSize = true;
            this.timeoutValueLabel.Location = new System.Drawing.Point(60, 56);
            this.timeoutValueLabel.Name = "timeoutValueLabel";
            this.timeoutValueLabel.Size = new System.Drawing.Size(33, 13);
            this.timeoutValueLabel.TabIndex = 45;
            this.timeoutValueLabel.Text = "100%";
            // 
            // timeoutTrackBar
            // 
            this.timeoutTrackBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.timeoutTrackBar.LargeChange = 20;
            this.timeoutTrackBar.Location = new System.Drawing.Point(12, 24);
            this.timeoutTrackBar.Maximum = 300;
            this.timeoutTrackBar.Minimum = 100;
            this.timeoutTrackBar.Name = "timeoutTrackBar";
            this.timeoutTrackBar.Size = new System.Drawing.Size(124, 45);
            this.timeoutTrackBar.SmallChange = 20;
            this.timeoutTrackBar.TabIndex = 44;
            this.timeoutTrackBar.TickFrequency = 20;
            this.toolTip.SetToolTip(this.timeoutTrackBar, "Таймауты предустановлены для каждой из скоростей, при нестабильном поиске можете попробывать увеличить это значение");
            this.timeoutTrackBar.Value = 100;
            this.timeoutTrackBar.ValueChanged += new System.EventHandler(this.timeoutTrackBar_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.allAddrCheckBox);
            this.groupBox3.Controls.Add(this.devAddrRangeTextBox);
            this.groupBox3.Location = new System.Drawing.Point(115, 22);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(145, 87);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Modbus адреса";
            // 
            // allAddrCheckBox
            // 
            this.allAddrCheckBox.AutoSize = true;
            this.allAddrCheckBox.Location = new System.Drawing.Point(12, 25);
            this.allAddrCheckBox.Name = "allAddrCheckBox";
            this.allAddrCheckBox.Size = new System.Drawing.Size(91, 17);
            this.allAddrCheckBox.TabIndex = 15;
            this.allAddrCheckBox.Text = "Выбрать все";
            this.allAddrCheckBox.UseVisualStyleBackColor = true;
            this.allAddrCheckBox.CheckedChanged += new System.EventHandler(this.allAddrCheckBox_CheckedChanged);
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
            this.speedGroupBox.Location = new System.Drawing.Point(15, 102);
            this.speedGroupBox.Name = "speedGroupBox";
            this.speedGroupBox.Size = new System.Drawing.Size(87, 245);
            this.speedGroupBox.TabIndex = 1;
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
            // portGroupBox
            // 
            this.portGroupBox.Controls.Add(this.devicePortComboBox);
            this.portGroupBox.Location = new System.Drawing.Point(15, 22);
            this.portGroupBox.Name = "portGroupBox";
            this.portGroupBox.Size = new System.Drawing.Size(87, 73);
            this.portGroupBox.TabIndex = 0;
            this.portGroupBox.TabStop = false;
            this.portGroupBox.Text = "Порт";
            // 
            // devicePortComboBox
            // 
            this.devicePortComboBox.FormattingEnabled = true;
            this.devicePortComboBox.Location = new System.Drawing.Point(11, 29);
            this.devicePortComboBox.Name = "devicePortComboBox";
            this.devicePortComboBox.Size = new System.Drawing.Size(66, 21);
            this.devicePortComboBox.TabIndex = 0;
            this.toolTip.SetToolTip(this.devicePortComboBox, "COM-порт, в случае если в списке не оказалось нужного порта, можете попробывать ввести вручную");
            // 
            // deviceSurveyButton
            // 
            this.deviceSurveyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.deviceSurveyButton.Location = new System.Drawing.Point(42, 389);
            this.deviceSurveyButton.Name = "deviceSurveyButton";
            this.deviceSurveyButton.Size = new System.Drawing.Size(87, 23);
            this.deviceSurveyButton.TabIndex = 2;
            this.deviceSurveyButton.Text = "Опрос";
            this.deviceSurveyButton.UseVisualStyleBackColor = true;
            this.deviceSurveyButton.Click += new System.EventHandler(this.deviceSurveyButton_Click);
            // 
            // searchResultGroupBox
            // 
            this.searchResultGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchResultGroupBox.Controls.Add(this.editButton);
            this.searchResultGroupBox.Controls.Add(this.infoButton);
            this.searchResultGroupBox.Controls.Add(this.deviceOptionsDataGridView);
            this.searchResultGroupBox.Controls.Add(this.deviceSurveyButton);
            this.searchResultGroupBox.Controls.Add(this.deviceSurveyPictureBox);
            this.searchResultGroupBox.Location = new System.Drawing.Point(299, 58);
            this.searchResultGroupBox.Name = "searchResultGroupBox";
            this.searchResultGroupBox.Size = new System.Drawing.Size(629, 424);
            this.searchResultGroupBox.TabIndex = 1;
            this.searchResultGroupBox.TabStop = false;
            this.searchResultGroupBox.Text = "Результаты поиска";
            // 
            // infoButton
            // 
            this.infoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.infoButton.Location = new System.Drawing.Point(427, 389);
            this.infoButton.Name = "infoButton";
            this.infoButton.Size = new System.Drawing.Size(87, 23);
            this.infoButton.TabIndex = 3;
            this.infoButton.Text = "Информация";
            this.infoButton.UseVisualStyleBackColor = true;
            this.infoButton.Click += new System.EventHandler(this.infoButton_Click);
            // 
            // deviceSurveyPictureBox
            // 
            this.deviceSurveyPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.deviceSurveyPictureBox.Location = new System.Drawing.Point(13, 388);
            this.deviceSurveyPictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.deviceSurveyPictureBox.Name = "deviceSurveyPictureBox";
            this.deviceSurveyPictureBox.Size = new System.Drawing.Size(24, 24);
            this.deviceSurveyPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.deviceSurveyPictureBox.TabIndex = 42;
            this.deviceSurveyPictureBox.TabStop = false;
            // 
            // brigtnessTrackBar
            // 
            this.brigtnessTrackBar.Cursor = System.Windows.Forms.Cursors.Default;
            this.brigtnessTrackBar.Location = new System.Drawing.Point(698, 17);
            this.brigtnessTrackBar.Maximum = 31;
            this.brigtnessTrackBar.Minimum = 1;
            this.brigtnessTrackBar.Name = "brigtnessTrackBar";
            this.brigtnessTrackBar.Size = new System.Drawing.Size(121, 45);
            this.brigtnessTrackBar.TabIndex = 44;
            this.toolTip.SetToolTip(this.brigtnessTrackBar, "Установка яркости на все приборы (широковещательный запрос), данные не сохраняются в энергонезависимой памяти.");
            this.brigtnessTrackBar.Value = 31;
            this.brigtnessTrackBar.ValueChanged += new System.EventHandler(this.brigtnessTrackBar_ValueChanged);
            // 
            // brigtnessLabel
            // 
            this.brigtnessLabel.AutoSize = true;
            this.brigtnessLabel.Location = new System.Drawing.Point(627, 22);
            this.brigtnessLabel.Name = "brigtnessLabel";
            this.brigtnessLabel.Size = new System.Drawing.Size(65, 13);
            this.brigtnessLabel.TabIndex = 46;
            this.brigtnessLabel.Text = "Яркость 31";
            // 
            // searchResultButton
            // 
            this.searchResultButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.searchResultButton.Location = new System.Drawing.Point(542, 17);
            this.searchResultButton.Name = "searchResultButton";
            this.searchResultButton.Size = new System.Drawing.Size(27, 23);
            this.searchResultButton.TabIndex = 1;
            this.searchResultButton.Text = "...";
            this.toolTip.SetToolTip(this.searchResultButton, "Редактор списков приборов");
            this.searchResultButton.UseVisualStyleBackColor = true;
            this.searchResultButton.Click += new System.EventHandler(this.searchResultButton_Click);
            // 
            // deviceListLabel
            // 
            this.deviceListLabel.AutoSize = true;
            this.deviceListLabel.Location = new System.Drawing.Point(307, 22);
            this.deviceListLabel.Name = "deviceListLabel";
            this.deviceListLabel.Size = new System.Drawing.Size(114, 13);
            this.deviceListLabel.TabIndex = 43;
            this.deviceListLabel.Text = "Сохраненные списки";
            // 
            // searchResultComboBox
            // 
            this.searchResultComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchResultComboBox.FormattingEnabled = true;
            this.searchResultComboBox.Location = new System.Drawing.Point(432, 18);
            this.searchResultComboBox.Name = "searchResultComboBox";
            this.searchResultComboBox.Size = new System.Drawing.Size(104, 21);
            this.searchResultComboBox.TabIndex = 0;
            this.toolTip.SetToolTip(this.searchResultComboBox, "Сохраненные списки приборов");
            this.searchResultComboBox.SelectedIndexChanged += new System.EventHandler(this.searchResultComboBox_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(934, 24);
            this.mainMenuStrip.TabIndex = 2;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLogToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.viewToolStripMenuItem.Text = "Вид";
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            this.showLogToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.showLogToolStripMenuItem.Text = "Показать лог";
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertiesToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.optionsToolStripMenuItem.Text = "Oпции";
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.propertiesToolStripMenuItem.Text = "Настройки";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
            this.aboutToolStripMenuItem.Text = "О программе";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 3000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.brigtnessTrackBar);
            this.mainPanel.Controls.Add(this.searchResultButton);
            this.mainPanel.Controls.Add(this.searchGroupBox);
            this.mainPanel.Controls.Add(this.brigtnessLabel);
            this.mainPanel.Controls.Add(this.searchResultGroupBox);
            this.mainPanel.Controls.Add(this.searchResultComboBox);
            this.mainPanel.Controls.Add(this.deviceListLabel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(934, 490);
            this.mainPanel.TabIndex = 0;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mainPanel);
            this.splitContainer.Panel1MinSize = 490;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.logControl);
            this.splitContainer.Panel2MinSize = 90;
            this.splitContainer.Size = new System.Drawing.Size(934, 589);
            this.splitContainer.SplitterDistance = 490;
            this.splitContainer.TabIndex = 3;
            // 
            // searchProgressBar
            // 
            this.searchProgressBar.Location = new System.Drawing.Point(15, 366);
            this.searchProgressBar.Name = "searchProgressBar";
            this.searchProgressBar.ShowValue = true;
            this.searchProgressBar.Size = new System.Drawing.Size(155, 23);
            this.searchProgressBar.TabIndex = 5;
            // 
            // devAddrRangeTextBox
            // 
            this.devAddrRangeTextBox.ForeColor = System.Drawing.Color.Gray;
            this.devAddrRangeTextBox.Location = new System.Drawing.Point(12, 53);
            this.devAddrRangeTextBox.Name = "devAddrRangeTextBox";
            this.devAddrRangeTextBox.PlaceHolderText = "Например: 1-5,8,12";
            this.devAddrRangeTextBox.Size = new System.Drawing.Size(118, 20);
            this.devAddrRangeTextBox.TabIndex = 14;
            this.devAddrRangeTextBox.Text = "Например: 1-5,8,12";
            this.toolTip.SetToolTip(this.devAddrRangeTextBox, "Диапазон адресов, например: 1-5,8,12");
            this.devAddrRangeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.devAddrRangeTextBox_KeyPress);
            // 
            // logControl
            // 
            this.logControl.BackColor = System.Drawing.SystemColors.Control;
            this.logControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logControl.Enable = false;
            this.logControl.Location = new System.Drawing.Point(0, 0);
            this.logControl.LogAutoScroll = true;
            this.logControl.MinimumSize = new System.Drawing.Size(910, 90);
            this.logControl.Name = "logControl";
            this.logControl.Padding = new System.Windows.Forms.Padding(15, 9, 15, 0);
            this.logControl.Size = new System.Drawing.Size(934, 95);
            this.logControl.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(934, 613);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.mainMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenuStrip;
            this.MinimumSize = new System.Drawing.Size(930, 39);
            this.Name = "MainForm";
            this.Text = "Программа проверки работоспособности и настройки приборов серии 92 и ЭС-Ц";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.deviceOptionsDataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.searchGroupBox.ResumeLayout(false);
            this.searchGroupBox.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutTrackBar)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.speedGroupBox.ResumeLayout(false);
            this.speedGroupBox.PerformLayout();
            this.portGroupBox.ResumeLayout(false);
            this.searchResultGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceSurveyPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brigtnessTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView deviceOptionsDataGridView;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button editButton;
        private ProgressBarExt searchProgressBar;
        private System.Windows.Forms.GroupBox searchGroupBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton sequentialRadioButton;
        private System.Windows.Forms.RadioButton butterflyRadioButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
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
        private System.Windows.Forms.GroupBox portGroupBox;
        private System.Windows.Forms.ComboBox devicePortComboBox;
        private System.Windows.Forms.GroupBox searchResultGroupBox;
        private System.Windows.Forms.Button infoButton;
        private PHTextBox devAddrRangeTextBox;
        private System.Windows.Forms.CheckBox repeatCheckBox;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label timeoutValueLabel;
        private System.Windows.Forms.TrackBar timeoutTrackBar;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.CheckBox allAddrCheckBox;
        private System.Windows.Forms.PictureBox deviceSurveyPictureBox;
        private System.Windows.Forms.Label currentDeviceNumberLabel;
        private System.Windows.Forms.Label timeLeftLabel;
        private System.Windows.Forms.Label currentSpeedLabel;
        private System.Windows.Forms.Label timeLeftValueLabel;
        private System.Windows.Forms.Label currentDeviceNumberValueLabel;
        private System.Windows.Forms.Label currentSpeedValueLabel;
        private System.Windows.Forms.Button deviceSurveyButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn idColumn;
        private System.Windows.Forms.DataGridViewImageColumn updateStatusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceNoteColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn speedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn showValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn measuredValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn relayColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn upRelayStateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn downRelayStateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
        private System.Windows.Forms.TrackBar brigtnessTrackBar;
        private System.Windows.Forms.Label brigtnessLabel;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.SplitContainer splitContainer;
        private Scanner.Log.LogControl logControl;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ComboBox searchResultComboBox;
        private System.Windows.Forms.Label deviceListLabel;
        private System.Windows.Forms.Button searchResultButton;
    }
}
