namespace Scanner
{
	partial class InfoForm92XX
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoForm92XX));
			this.devInfoPanel = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			this.listView = new BrightIdeasSoftware.ObjectListView();
			this.olvColumnName = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnValue = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnDescription = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnCategory = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnIndex = new BrightIdeasSoftware.OLVColumn();
			this.descriptionPanel = new System.Windows.Forms.Panel();
			this.descriptionTextBox = new System.Windows.Forms.TextBox();
			this.devinfoParameterLabel = new System.Windows.Forms.Label();
			this.closeButton = new System.Windows.Forms.Button();
			this.updateButton = new System.Windows.Forms.Button();
			this.txtButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.devInfoPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
			this.descriptionPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// devInfoPanel
			// 
			this.devInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.devInfoPanel.Controls.Add(this.splitter);
			this.devInfoPanel.Controls.Add(this.listView);
			this.devInfoPanel.Controls.Add(this.descriptionPanel);
			this.devInfoPanel.Location = new System.Drawing.Point(13, 12);
			this.devInfoPanel.Name = "devInfoPanel";
			this.devInfoPanel.Size = new System.Drawing.Size(401, 466);
			this.devInfoPanel.TabIndex = 6;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter.Location = new System.Drawing.Point(0, 359);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(401, 5);
			this.splitter.TabIndex = 24;
			this.splitter.TabStop = false;
			// 
			// listView
			// 
			this.listView.AllColumns.Add(this.olvColumnName);
			this.listView.AllColumns.Add(this.olvColumnValue);
			this.listView.AllColumns.Add(this.olvColumnDescription);
			this.listView.AllColumns.Add(this.olvColumnCategory);
			this.listView.AllColumns.Add(this.olvColumnIndex);
			this.listView.CellEditActivation = BrightIdeasSoftware.ObjectListView.CellEditActivateMode.SingleClickAlways;
			this.listView.CellEditUseWholeCell = false;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.olvColumnName,
			this.olvColumnValue});
			this.listView.Cursor = System.Windows.Forms.Cursors.Default;
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.SelectColumnsOnRightClick = false;
			this.listView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.None;
			this.listView.Size = new System.Drawing.Size(401, 364);
			this.listView.TabIndex = 8;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.CellEditStarting += new BrightIdeasSoftware.CellEditEventHandler(this.listView_CellEditStarting);
			// 
			// olvColumnName
			// 
			this.olvColumnName.AspectName = "Name";
			this.olvColumnName.Groupable = false;
			this.olvColumnName.Sortable = false;
			this.olvColumnName.Text = "Параметр";
			this.olvColumnName.Width = 249;
			// 
			// olvColumnValue
			// 
			this.olvColumnValue.AspectName = "Value";
			this.olvColumnValue.Groupable = false;
			this.olvColumnValue.Sortable = false;
			this.olvColumnValue.Text = "Значение";
			this.olvColumnValue.Width = 147;
			// 
			// olvColumnDescription
			// 
			this.olvColumnDescription.AspectName = "Description";
			this.olvColumnDescription.DisplayIndex = 2;
			this.olvColumnDescription.FillsFreeSpace = true;
			this.olvColumnDescription.Groupable = false;
			this.olvColumnDescription.IsVisible = false;
			this.olvColumnDescription.Sortable = false;
			this.olvColumnDescription.Text = "Описание";
			// 
			// olvColumnCategory
			// 
			this.olvColumnCategory.AspectName = "Category";
			this.olvColumnCategory.DisplayIndex = 3;
			this.olvColumnCategory.IsVisible = false;
			this.olvColumnCategory.Text = "Категория";
			// 
			// olvColumnIndex
			// 
			this.olvColumnIndex.AspectName = "Index";
			this.olvColumnIndex.DisplayIndex = 2;
			this.olvColumnIndex.IsVisible = false;
			this.olvColumnIndex.Text = "Индекс";
			// 
			// descriptionPanel
			// 
			this.descriptionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.descriptionPanel.Controls.Add(this.descriptionTextBox);
			this.descriptionPanel.Controls.Add(this.devinfoParameterLabel);
			this.descriptionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.descriptionPanel.Location = new System.Drawing.Point(0, 364);
			this.descriptionPanel.Name = "descriptionPanel";
			this.descriptionPanel.Size = new System.Drawing.Size(401, 102);
			this.descriptionPanel.TabIndex = 8;
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.descriptionTextBox.BackColor = System.Drawing.SystemColors.Control;
			this.descriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.descriptionTextBox.Location = new System.Drawing.Point(13, 26);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.descriptionTextBox.Size = new System.Drawing.Size(376, 57);
			this.descriptionTextBox.TabIndex = 24;
			this.descriptionTextBox.Text = "Описание";
			// 
			// devinfoParameterLabel
			// 
			this.devinfoParameterLabel.AutoSize = true;
			this.devinfoParameterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.devinfoParameterLabel.Location = new System.Drawing.Point(10, 10);
			this.devinfoParameterLabel.Name = "devinfoParameterLabel";
			this.devinfoParameterLabel.Size = new System.Drawing.Size(66, 13);
			this.devinfoParameterLabel.TabIndex = 1;
			this.devinfoParameterLabel.Text = "Параметр";
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(339, 493);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 22;
			this.closeButton.Text = "Закрыть";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// updateButton
			// 
			this.updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.updateButton.BackgroundImage = global::Scanner.Properties.Resources.update_16x16_3;
			this.updateButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.updateButton.Location = new System.Drawing.Point(12, 493);
			this.updateButton.Name = "updateButton";
			this.updateButton.Size = new System.Drawing.Size(25, 23);
			this.updateButton.TabIndex = 23;
			this.toolTip.SetToolTip(this.updateButton, "Обновить");
			this.updateButton.UseVisualStyleBackColor = true;
			this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
			// 
			// txtButton
			// 
			this.txtButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtButton.Location = new System.Drawing.Point(43, 493);
			this.txtButton.Name = "txtButton";
			this.txtButton.Size = new System.Drawing.Size(75, 23);
			this.txtButton.TabIndex = 25;
			this.txtButton.Text = "Текст";
			this.toolTip.SetToolTip(this.txtButton, "Показать в текстовом виде");
			this.txtButton.UseVisualStyleBackColor = true;
			this.txtButton.Click += new System.EventHandler(this.txtButton_Click);
			// 
			// InfoForm92XX
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(426, 528);
			this.Controls.Add(this.updateButton);
			this.Controls.Add(this.txtButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.devInfoPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(442, 556);
			this.Name = "InfoForm92XX";
			this.Text = "Информация об устройстве";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InfoForm92XX_FormClosing);
			this.Load += new System.EventHandler(this.InfoForm92XX_Load);
			this.devInfoPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
			this.descriptionPanel.ResumeLayout(false);
			this.descriptionPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel devInfoPanel;
		private BrightIdeasSoftware.ObjectListView listView;
		private BrightIdeasSoftware.OLVColumn olvColumnCategory;
		private BrightIdeasSoftware.OLVColumn olvColumnName;
		private BrightIdeasSoftware.OLVColumn olvColumnValue;
		private BrightIdeasSoftware.OLVColumn olvColumnDescription;
		private System.Windows.Forms.Panel descriptionPanel;
		private System.Windows.Forms.Button closeButton;
		private BrightIdeasSoftware.OLVColumn olvColumnIndex;
		private System.Windows.Forms.Label devinfoParameterLabel;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.Button txtButton;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TextBox descriptionTextBox;
	}
}
