/*
 * A WinForms user control that shows log text in a multiline text box, with an auto-scroll check
 * box and a clear button below it. On load it finds the log4net TextBoxAppender named
 * "TextBoxAppender" and sets this control as that appender's output control. AddText appends text.
 * With auto-scroll on, the box simply follows the new text. With it off, the box keeps the user's
 * scroll position and selection. The LogAutoScroll property and the check box are kept in step in
 * both directions.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Scanner;
using log4net.Appender;
using log4net;

namespace Scanner.Log
{
    public class LogControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;               

        #region Component Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.navigationPanel = new System.Windows.Forms.Panel();
            this.autoScrollCheckBox = new System.Windows.Forms.CheckBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.navigationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // logTextBox
            // 
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Location = new System.Drawing.Point(0, 0);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logTextBox.Size = new System.Drawing.Size(566, 128);
            this.logTextBox.TabIndex = 0;
            // 
            // navigationPanel
            // 
            this.navigationPanel.Controls.Add(this.autoScrollCheckBox);
            this.navigationPanel.Controls.Add(this.clearButton);
            this.navigationPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationPanel.Location = new System.Drawing.Point(0, 128);
            this.navigationPanel.Name = "navigationPanel";
            this.navigationPanel.Size = new System.Drawing.Size(566, 37);
            this.navigationPanel.TabIndex = 1;
            // 
            // autoScrollCheckBox
            // 
            this.autoScrollCheckBox.AutoSize = true;
            this.autoScrollCheckBox.Location = new System.Drawing.Point(12, 10);
            this.autoScrollCheckBox.Name = "autoScrollCheckBox";
            this.autoScrollCheckBox.Size = new System.Drawing.Size(102, 17);
            this.autoScrollCheckBox.TabIndex = 1;
            this.autoScrollCheckBox.Text = "Автопрокрутка";
            this.autoScrollCheckBox.UseVisualStyleBackColor = true;
            this.autoScrollCheckBox.CheckedChanged += new System.EventHandler(this.autoScrollCheckBox_CheckedChanged);
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearButton.Location = new System.Drawing.Point(488, 6);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 0;
            this.clearButton.Text = "Очистить";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // LogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.logTextBox);
            this.Controls.Add(this.navigationPanel);
            this.Name = "LogControl";
            this.Size = new System.Drawing.Size(566, 165);
            this.Load += new System.EventHandler(this.LogControl_Load);
            this.navigationPanel.ResumeLayout(false);
            this.navigationPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Stays null when no matching appender is configured.
        /// </summary>
        private TextBoxAppender textAppender;

        private bool logAutoScroll = true;

        private int intLastLine = -1;

        bool enable = false;
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        private System.Windows.Forms.TextBox logTextBox;
        private System.Windows.Forms.Panel navigationPanel;
        private System.Windows.Forms.CheckBox autoScrollCheckBox;
        private System.Windows.Forms.Button clearButton;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public LogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Обработчик загрузки контрола
        /// </summary>
        /// <param name="sender">Контрол, который генерирует это событие</param>
        /// <param name="e">Аргументы события загрузки элемента управления</param>
        private void LogControl_Load(object sender, EventArgs e)
        {
            // This logger is only a way to reach the repository. GetAppenders returns every
            // appender configured in that repository, not just the ones attached to this logger.
            ILog logger = log4net.LogManager.GetLogger("TextBoxAppender");
            log4net.Appender.IAppender[] appenders = logger.Logger.Repository.GetAppenders();

            if (appenders.Length > 0)
            {
                // Without a TextBoxAppender of that name the control loads with no log output.
                textAppender = appenders.OfType<TextBoxAppender>().FirstOrDefault(a => a.Name == "TextBoxAppender");
                if (textAppender != null)
                    textAppender.OutputControl = this;
            }

            // Going through the property also ticks the check box, so the control always opens
            // with auto-scroll on.
            LogAutoScroll = true;
        }

        /// <summary>
        /// Очистка
        /// </summary>
        public void Clear()
        {
            this.logTextBox.Text = "";
        }     

		/// <summary>
		/// Добавление строки
		/// </summary>
		/// <param name="text">Текст</param>
        public void AddText(string text)
        {
            // With auto-scroll on, AppendText moves the caret to the end and scrolls there.
            if (logAutoScroll)
            {
                this.logTextBox.AppendText(text);
            }
            else
            {
                // The view state is saved before appending because AppendText moves both the caret
                // and the scroll position.
                logTextBox.Suspend();
                Point scroll = logTextBox.GetScrollPoint();
                int caret = logTextBox.SelectionStart;
                int selection = logTextBox.SelectionLength;

                Point pt;
                ControlExtensions.GetCaretPos(out pt);
                // Gets the character index at the caret. If it equals SelectionStart, the caret
                // sits at the left end of the selection, meaning the user selected backwards.
                int i = logTextBox.GetCharIndexFromPosition(pt);
                bool lineSelected = logTextBox.SelectionStart == i;

                logTextBox.AppendText(text);

                if (lineSelected)
                {
                    // Example: a selection starting at 10 with length 5 gives Select(15, -5),
                    // which is the same 10 to 15 span given from its far end.
                    logTextBox.Select(caret+selection,-selection);
                }
                else
                {
                    logTextBox.Select(caret, selection);
                }

                // The scroll position is restored last, after the reselection, so the view stays
                // where the user left it.
                logTextBox.SetScrollPoint(scroll);
                logTextBox.Resume();
            }          

        }

		/// <summary>
		/// Флаг автопрокрутки
		/// </summary>
        public bool LogAutoScroll
        {
            get { return logAutoScroll; }
            set 
            { 
                logAutoScroll = value;
                // Setting Checked raises CheckedChanged only when the value changes, and that
                // handler writes the same value back.
                this.autoScrollCheckBox.Checked = value;
            }
        }        

        /// <summary>
        /// Обработчик события изменения состояния поля автопрокрутки
        /// </summary>
        /// <param name="sender">Контрол, который генерирует это событие</param>
        /// <param name="e">Аргументы события изменения элемента управления</param>
        private void autoScrollCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A user click updates the flag directly, without going back through the property.
            logAutoScroll = autoScrollCheckBox.Checked;
        }

        /// <summary>
        /// Обработчик события нажатия на кнопку очистки
        /// </summary>
        /// <param name="sender">Контрол, который генерирует это событие</param>
        /// <param name="e">Аргументы события нажатия на элемент управления</param>
        private void clearButton_Click(object sender, EventArgs e)
        {
            this.logTextBox.Text = "";
        }
    }
}
