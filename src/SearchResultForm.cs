/*
 * Lets the user review and edit device lists that a search has found, and save them. The
 * repository loads a DataSet of lists and devices. Two chained BindingSources show the current
 * list in the list box and name box, and its devices in the grid. AddDevInfoArray puts search
 * results into a new list with a unique name and selects it. Saving commits pending edits, rejects
 * the save if another list has the new list's name, writes the repository and closes with OK. Any
 * other close gives Cancel. PHTextBox is a text box that shows gray placeholder text while it is
 * empty and unfocused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Scanner.Device.Series92;

namespace Scanner {
    public class SearchResultForm : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox groupNameTextBox;
        private System.Windows.Forms.Label listNameLabel;
        private System.Windows.Forms.Label deviceListLabel;
        private System.Windows.Forms.DataGridView deviceListDataGridView;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.ListBox deviceListBox;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Panel searchResultPanel;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceSpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn deviceNoteColumn;
        private System.Windows.Forms.DataGridViewLinkColumn deviceActionColumn;

        /// <summary>
        /// Owns the DataSet. The constructor reads it once, and saveButton_Click writes it back.
        /// </summary>
        private SearchResultRepository searchRepository;
        private DataSet dataSet;
        private DataTable deviceGroupTable, deviceTable;
        private BindingSource groupsSource, devicesSource;
        /// <summary>
        /// currentGroupRow follows the groups source's current item. newGroupRow is the list
        /// created by the latest AddDevInfoArray call, and only that list gets the suffix and the
        /// name check.
        /// </summary>
        private DataRow currentGroupRow, newGroupRow;
        /// <summary>
        /// Becomes true only after a successful write. The closing handler turns it into the dialog
        /// result.
        /// </summary>
        private Boolean isSaved;

        /// <summary>
        /// Port speeds the speed column accepts, loaded once in the constructor.
        /// </summary>
        private uint[] portSpeedArray;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchResultForm));
            this.groupNameTextBox = new System.Windows.Forms.TextBox();
            this.listNameLabel = new System.Windows.Forms.Label();
            this.deviceListLabel = new System.Windows.Forms.Label();
            this.deviceListDataGridView = new System.Windows.Forms.DataGridView();
            this.saveButton = new System.Windows.Forms.Button();
            this.deviceListBox = new System.Windows.Forms.ListBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.searchResultPanel = new System.Windows.Forms.Panel();
            this.splitter = new System.Windows.Forms.Splitter();
            this.removeButton = new System.Windows.Forms.Button();
            this.deviceNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceSpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceNoteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deviceActionColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.deviceListDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.searchResultPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupNameTextBox
            // 
            this.errorProvider.SetIconPadding(this.groupNameTextBox, -20);
            this.groupNameTextBox.Location = new System.Drawing.Point(11, 28);
            this.groupNameTextBox.Name = "groupNameTextBox";
            this.groupNameTextBox.Size = new System.Drawing.Size(155, 20);
            this.groupNameTextBox.TabIndex = 1;
            // 
            // listNameLabel
            // 
            this.listNameLabel.AutoSize = true;
            this.listNameLabel.Location = new System.Drawing.Point(8, 12);
            this.listNameLabel.Name = "listNameLabel";
            this.listNameLabel.Size = new System.Drawing.Size(68, 13);
            this.listNameLabel.TabIndex = 0;
            this.listNameLabel.Text = "Имя списка";
            // 
            // deviceListLabel
            // 
            this.deviceListLabel.AutoSize = true;
            this.deviceListLabel.Location = new System.Drawing.Point(11, 61);
            this.deviceListLabel.Name = "deviceListLabel";
            this.deviceListLabel.Size = new System.Drawing.Size(44, 13);
            this.deviceListLabel.TabIndex = 3;
            this.deviceListLabel.Text = "Списки";
            // 
            // deviceListDataGridView
            // 
            this.deviceListDataGridView.AllowUserToAddRows = false;
            this.deviceListDataGridView.AllowUserToDeleteRows = false;
            this.deviceListDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.deviceListDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.deviceListDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.deviceListDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deviceListDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.deviceNameColumn,
            this.deviceNumberColumn,
            this.deviceSpeedColumn,
            this.deviceNoteColumn,
            this.deviceActionColumn});
            this.deviceListDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceListDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.deviceListDataGridView.GridColor = System.Drawing.SystemColors.Control;
            this.deviceListDataGridView.Location = new System.Drawing.Point(158, 0);
            this.deviceListDataGridView.Name = "deviceListDataGridView";
            this.deviceListDataGridView.RowHeadersVisible = false;
            this.deviceListDataGridView.RowHeadersWidth = 25;
            this.deviceListDataGridView.Size = new System.Drawing.Size(498, 253);
            this.deviceListDataGridView.TabIndex = 5;
            this.deviceListDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.deviceListDataGridView_CellContentClick);
            this.deviceListDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.deviceListDataGridView_CellValidating);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(592, 343);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(76, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = "Принять";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // deviceListBox
            // 
            this.deviceListBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.deviceListBox.FormattingEnabled = true;
            this.deviceListBox.HorizontalScrollbar = true;
            this.deviceListBox.Location = new System.Drawing.Point(0, 0);
            this.deviceListBox.Name = "deviceListBox";
            this.deviceListBox.Size = new System.Drawing.Size(155, 253);
            this.deviceListBox.TabIndex = 4;
            this.deviceListBox.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.deviceListBox_Format);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // searchResultPanel
            // 
            this.searchResultPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchResultPanel.Controls.Add(this.deviceListDataGridView);
            this.searchResultPanel.Controls.Add(this.splitter);
            this.searchResultPanel.Controls.Add(this.deviceListBox);
            this.searchResultPanel.Location = new System.Drawing.Point(12, 77);
            this.searchResultPanel.Name = "searchResultPanel";
            this.searchResultPanel.Size = new System.Drawing.Size(656, 253);
            this.searchResultPanel.TabIndex = 8;
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(155, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 253);
            this.splitter.TabIndex = 6;
            this.splitter.TabStop = false;
            // 
            // removeButton
            // 
            this.removeButton.BackgroundImage = global::Scanner.Properties.Resources.delete_16x16;
            this.removeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(172, 26);
            this.removeButton.Name = "removeButton";
            this.removeButton.Padding = new System.Windows.Forms.Padding(3);
            this.removeButton.Size = new System.Drawing.Size(23, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // deviceNameColumn
            // 
            this.deviceNameColumn.DataPropertyName = "DeviceName";
            this.deviceNameColumn.HeaderText = "Название";
            this.deviceNameColumn.Name = "deviceNameColumn";
            this.deviceNameColumn.ReadOnly = true;
            this.deviceNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceNameColumn.Width = 140;
            // 
            // deviceNumberColumn
            // 
            this.deviceNumberColumn.DataPropertyName = "DeviceNumber";
            this.deviceNumberColumn.HeaderText = "Номер";
            this.deviceNumberColumn.Name = "deviceNumberColumn";
            this.deviceNumberColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceNumberColumn.Width = 50;
            // 
            // deviceSpeedColumn
            // 
            this.deviceSpeedColumn.DataPropertyName = "DeviceSpeed";
            this.deviceSpeedColumn.HeaderText = "Скорость";
            this.deviceSpeedColumn.Name = "deviceSpeedColumn";
            this.deviceSpeedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceSpeedColumn.Width = 60;
            // 
            // deviceNoteColumn
            // 
            this.deviceNoteColumn.DataPropertyName = "DeviceNote";
            this.deviceNoteColumn.HeaderText = "Примечание";
            this.deviceNoteColumn.Name = "deviceNoteColumn";
            this.deviceNoteColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.deviceNoteColumn.Width = 140;
            // 
            // deviceActionColumn
            // 
            this.deviceActionColumn.DataPropertyName = "DeviceAction";
            this.deviceActionColumn.HeaderText = "Действие";
            this.deviceActionColumn.Name = "deviceActionColumn";
            this.deviceActionColumn.ReadOnly = true;
            this.deviceActionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceActionColumn.Width = 70;
            // 
            // SearchResultForm
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 378);
            this.Controls.Add(this.searchResultPanel);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.deviceListLabel);
            this.Controls.Add(this.listNameLabel);
            this.Controls.Add(this.groupNameTextBox);
            this.Controls.Add(this.saveButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchResultForm";
            this.Text = "Список приборов";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchResultForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.deviceListDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.searchResultPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Read must run before the DataSet and tables are taken from the repository. The devices
        /// source is chained to the groups source through the DeviceGroupsToDevices relation. The
        /// filter hides lists whose Id is not positive. ResetCurrentItem runs last so that
        /// CurrentItemChanged sets currentGroupRow, the grid's rows and the remove button once
        /// every binding exists.
        /// </summary>
        public SearchResultForm() {
            InitializeComponent();
            
            searchRepository = new SearchResultRepository();
            searchRepository.Read();
            dataSet = searchRepository.DataSet;
            deviceGroupTable = searchRepository.DeviceGroupTable;
            deviceTable = searchRepository.DeviceTable;
            
            groupsSource = new BindingSource(dataSet, "DeviceGroups");
            devicesSource = new BindingSource(groupsSource, "DeviceGroupsToDevices");
            
            errorProvider.DataSource = dataSet;
            errorProvider.DataMember = "DeviceGroups";
            
            groupsSource.Filter = "Id > 0";
            groupsSource.CurrentItemChanged += this.groupsSource_CurrentItemChanged;
            groupNameTextBox.DataBindings.Add("Text", groupsSource, "Name", false, DataSourceUpdateMode.OnPropertyChanged);
            
            deviceListBox.DataSource = groupsSource;
            deviceListBox.ValueMember = "Id";
            deviceListBox.DisplayMember = "Name";
            
            this.portSpeedArray = Series92Helper.GetAvaliblePortSpeedArray();
            
            deviceListDataGridView.AutoGenerateColumns = false;
            deviceListDataGridView.DataSource = devicesSource;
            
            groupsSource.ResetCurrentItem();
        }

        /// <summary>
        /// The setter selects the list whose Id matches the given row, and does nothing for null or
        /// an Id that is not found. The getter returns the row CurrentItemChanged tracked, which
        /// can differ from the last value set.
        /// </summary>
        public DataRow CurrentGroupRow {
            set {
                if (value == null)
                    return;

                int index = groupsSource.Find("Id", value.Field<int>("Id"));
                if (index >= 0)
                    groupsSource.Position = index;
            }
            get {
                return currentGroupRow;
            }
        }

        private void groupsSource_CurrentItemChanged(object sender, EventArgs e) {
            BindingSource source = (BindingSource)sender;
            currentGroupRow = null;

            if (source.Current != null) {
                currentGroupRow = ((DataRowView)((BindingSource)sender).Current).Row;
            }

            // Mono's BindingSource does not follow the current list to its devices through the
            // relation, so the grid is given the devices of the current list itself.
            devicesSource.DataSource = currentGroupRow == null ? null : ((DataRowView)source.Current).CreateChildView("DeviceGroupsToDevices");

            // The remove button is enabled only while some list is selected.
            if (currentGroupRow != null) {
                removeButton.Enabled = true;
            } else {
                removeButton.Enabled = false;
            }

            // Clears any duplicate-name error left from the list that was selected before.
            errorProvider.SetError(groupNameTextBox, "");
        }

        /// <summary>
        /// Counts rows with each candidate name until it finds an unused one. If "Список" and
        /// "Список 1" exist, the loop tries "Список", then "Список 1", and returns "Список 2".
        /// </summary>
        private String GetNewListName() {
            String newGroupName = "Список";
            int number = 1;
            while (deviceGroupTable.AsEnumerable().Count(row => row.Field<String>("Name") == newGroupName) >= 1) {
                newGroupName = "Список " + number;
                number++;
            }
            return newGroupName;
        }

        /// <summary>
        /// Only the row held in newGroupRow gets the suffix. Every other row keeps the Name display
        /// set up in the constructor.
        /// </summary>
        private void deviceListBox_Format(object sender, ListControlConvertEventArgs e) {
            DataRow row = ((DataRowView)e.ListItem).Row;
            if (newGroupRow != null && row == newGroupRow) {
                e.Value = newGroupRow.Field<String>("Name") + " (Результаты поиска)";
            }
        }

        /// <summary>
        /// An empty array changes nothing. The group row is added to the table before its Id is
        /// read for each device. newGroupRow is set after the reselection, so a later call moves
        /// the suffix and the name check to the newer list.
        /// </summary>
        public void AddDevInfoArray(Device.DevInfo[] devInfoInfoArray) {
            if (devInfoInfoArray.Length > 0) {
                DataRow newRow = deviceGroupTable.NewRow();
                newRow["Name"] = GetNewListName();
                deviceGroupTable.Rows.Add(newRow);

                foreach (var devInfo in devInfoInfoArray) {
                    searchRepository.AddDevInfo(newRow.Field<int>("Id"), devInfo);
                }

                // Selects the last list, on the expectation that the new one sorts last. Under Mono
                // adding the row raises no CurrentItemChanged, so it is raised again here.
                groupsSource.MoveLast();
                groupsSource.ResetCurrentItem();

                newGroupRow = newRow;
            }
        }

        /// <summary>
        /// Clicking a row's action link removes that device. If the list is left with no devices,
        /// the list itself is removed as well.
        /// </summary>
        private void deviceListDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            // The header row (-1) holds no device.
            if (e.ColumnIndex == deviceListDataGridView.Columns["deviceActionColumn"].Index && e.RowIndex >= 0) {
                devicesSource.RemoveAt(e.RowIndex);
                if (devicesSource.Count == 0) {
                    groupsSource.RemoveCurrent();
                }
            }
        }

        /// <summary>
        /// newGroupRow is cleared first, so Format and Validate stop referring to a list that is
        /// gone.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e) {
            if (currentGroupRow == newGroupRow)
                newGroupRow = null;
            if (currentGroupRow != null)
                deviceGroupTable.Rows.Remove(currentGroupRow);
        }

        /// <summary>
        /// Only the newest search-result list is checked. When its name is in use, it is selected
        /// so the error icon next to the name box applies to it.
        /// </summary>
        public Boolean Validate() {
            Boolean nameTaken = false;
            // Removing the list through the grid's action link does not clear newGroupRow, so a
            // detached row is skipped here.
            if (newGroupRow != null && newGroupRow.RowState != DataRowState.Detached) {
                String newGroupName = newGroupRow.Field<String>("Name");
                // The new row counts itself, so 2 or more means another list has the same name.
                // For example, two rows named "Список 1" give a count of 2, and the save is
                // refused.
                if (deviceGroupTable.AsEnumerable().Count(row => row.Field<String>("Name") == newGroupName) >= 2) {
                    int index = groupsSource.Find("Id", newGroupRow["Id"]);
                    if (index >= 0)
                        groupsSource.Position = index;
                    errorProvider.SetError(groupNameTextBox, "Список с таким именем уже существует, задайте другое имя.");
                    // Saving goes ahead only when no other list has this name.
                    nameTaken = true;
                } else {
                    errorProvider.SetError(groupNameTextBox, "");
                }
            }            
            return !nameTaken;
        }

        /// <summary>
        /// EndEdit pushes the name box's text and any open grid edit into the rows, so Validate and
        /// Write see the last change. When the check fails, the form stays open.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e) {

            groupsSource.EndEdit();
            devicesSource.EndEdit();
            

            if (Validate()) {
                searchRepository.Write();
                isSaved = true;
                this.Close();
            } else {
                MessageBox.Show("Не удалось сохранить", "Сохранение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Runs on every close, so the caller gets OK only if the repository was written.
        /// </summary>
        private void SearchResultForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (isSaved) {
                this.DialogResult = DialogResult.OK;
            } else {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// A device number must parse as a Byte (0 to 255), so "300" is rejected. A speed must
        /// parse as a uint found in portSpeedArray. On failure, Cancel keeps focus in the cell and
        /// CancelEdit restores its stored value. Other columns are not checked.
        /// </summary>
        private void deviceListDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            var columnName = deviceListDataGridView.Columns[e.ColumnIndex].Name;

            switch (columnName) {
                case "deviceNumberColumn":
                    Byte addr;
                    if (!Byte.TryParse(e.FormattedValue.ToString(), out addr)) {
                        e.Cancel = true;
                        deviceListDataGridView.CancelEdit();
                    }
                    break;
                case "deviceSpeedColumn":
                    uint bitRate;
                    if (!uint.TryParse(e.FormattedValue.ToString(), out bitRate) || Array.IndexOf(portSpeedArray, bitRate) < 0) {
                        e.Cancel = true;
                        deviceListDataGridView.CancelEdit();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// The placeholder is stored as the control's real base text and drawn in gray. The Text
    /// property hides this by reporting it as empty.
    /// </summary>
    public class PHTextBox : TextBox {
        /// <summary>
        /// Taken from ForeColor when the box is constructed. It is restored whenever real text is
        /// shown.
        /// </summary>
        private Color DefaultColor;

        //Field to hold the value of the watermark text
        private string placeHolderText;

        public PHTextBox() {
            this.placeHolderText = String.Empty;

            //Store the default color of the text when the control is loaded
            this.DefaultColor = this.ForeColor;

            //OnGotFocus we clear the watermark text and restore the ForeColor
            this.GotFocus += (sender, e) => {
                if (this.GetWatermarkText() == this.PlaceHolderText) {
                    this.SetWatermarkText(String.Empty);
                    this.ForeColor = this.DefaultColor;
                }
            };

            //OnLostFocus we determine the text of the control and set the watermark text and the forecolor accordingly
            this.LostFocus += (sender, e) => {
                // An empty box or one still showing the placeholder gets the gray placeholder
                // back. Real text keeps the normal color.
                if (String.IsNullOrEmpty(this.GetWatermarkText()) || this.GetWatermarkText() == this.PlaceHolderText) {
                    this.ForeColor = Color.Gray;
                    this.SetWatermarkText(this.PlaceHolderText);
                } else {
                    this.ForeColor = this.DefaultColor;
                }
            };
        }

        public string PlaceHolderText {
            get {
                return this.placeHolderText;
            }

            // Setting this replaces whatever the box holds with the placeholder at once. An empty
            // or null value restores the normal color and clears the box.
            set {
                if (!String.IsNullOrEmpty(value)) {
                    this.ForeColor = Color.Gray;
                    this.placeHolderText = value;
                } else {
                    this.ForeColor = this.DefaultColor;
                    this.placeHolderText = String.Empty;
                }

                base.Text = this.placeHolderText;
            }
        }

        /// <summary>
        /// Because this hides the base property, code reading Text through a plain TextBox
        /// reference still gets the raw text, placeholder included.
        /// </summary>
        public new string Text {
            get {
                // While the watermark is shown, the text is reported as empty.
                if (base.Text == this.placeHolderText) {
                    return string.Empty;
                }
                return base.Text;
            }

            set {
                // Any text set from code is shown in the normal color, even if it equals the
                // placeholder.
                base.Text = value;
                this.ForeColor = this.DefaultColor;
            }
        }

        private string GetWatermarkText() {
            return base.Text;
        }

        private void SetWatermarkText(string text) {
            base.Text = text;
        }

        private void PlaceHolder_GotFocus(object sender, EventArgs e) {
            if (this.GetWatermarkText() == PlaceHolderText) {
                this.SetWatermarkText(String.Empty);
                this.ForeColor = this.DefaultColor;
            }
        }

        private void PlaceHolder_LostFocus(object sender, EventArgs e) {
            if (String.IsNullOrEmpty(this.GetWatermarkText()) || this.GetWatermarkText() == PlaceHolderText) {
                this.ForeColor = Color.Gray;
                this.SetWatermarkText(this.PlaceHolderText);
            } else {
                this.ForeColor = this.DefaultColor;
            }
        }
    }
}
