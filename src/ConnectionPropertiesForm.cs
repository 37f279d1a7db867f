/*
 * Fills the dialog from the saved connection settings when it opens, and writes them back and
 * saves them when it closes. Port names come from the serial ports on the system. Each speed box
 * maps by index to avaliblePortSpeedArray, and the chosen speeds are kept as a collection of
 * decimal strings.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Scanner
{
    public partial class ConnectionPropertiesForm : Form
    {
        /// <summary>
        /// Index i matches the control named speedCheckBox{i}, whose text shows the same value;
        /// both loops rely on this order.
        /// </summary>
        private int[] avaliblePortSpeedArray = new int[] { 1200, 2400, 4800, 9600, 19200, 28800, 38400, 57600, 115200 };

        public ConnectionPropertiesForm()
        {
            InitializeComponent();
        }


        private void ConnectionPropertiesForm_Load(object sender, EventArgs e)
        {

            //Заполняем  доступные порты
            String[] portNames = System.IO.Ports.SerialPort.GetPortNames();
            foreach (String portName in portNames)
            {
                devicePortComboBox.Items.Add(portName);
            }
            // If the saved port is not among the listed names, the combo box keeps no selection.
            devicePortComboBox.SelectedItem = Properties.Settings.Default.CurrentDevPort;

            //Заполняем доступные  скорости
            for (int i = 0; i < avaliblePortSpeedArray.Length; i++)
            {
                CheckBox cb = speedGroupBox.Controls["speedCheckBox" + i] as CheckBox;
                // Speeds are stored as strings, so 9600 is checked only when the exact text "9600"
                // is present.
                if (Properties.Settings.Default.CurrentDevSpeedArray.Contains(avaliblePortSpeedArray[i].ToString()))
                {
                    cb.Checked = true;
                }
                else
                {
                    cb.Checked = false;
                }
            }

            // NumericUpDown rejects values outside its range (1–254 here, 2–255 for the end box),
            // so saved addresses must fall within them.
            startAddrNumericUpDown.Value = Properties.Settings.Default.StartSearchAddress;
            endAddrNumericUpDown.Value = Properties.Settings.Default.EndSearchAddress;
            timeoutTextBox.Text = Properties.Settings.Default.TimeoutValue.ToString();
            autoTimeoutCheckBox.Checked = Properties.Settings.Default.AutoTimeout;

            // Set the form location
            if (Properties.Settings.Default.ConnectionPropertiesFormLocation != new System.Drawing.Point(-1, -1))
            {
                // A saved point of (-1, -1) means no location was stored, so the default placement
                // is kept.
                Location = Properties.Settings.Default.ConnectionPropertiesFormLocation;
            }
        }

        private void ConnectionPropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // The selected port
            if (devicePortComboBox.SelectedItem != null)
            {
                Properties.Settings.Default.CurrentDevPort = devicePortComboBox.SelectedItem.ToString();
            }


            // Selected speeds
            StringCollection speedArray = new StringCollection();
            for (int i = 0; i < avaliblePortSpeedArray.Length; i++)
            {
                CheckBox cb = speedGroupBox.Controls["speedCheckBox" + i] as CheckBox;
                if (cb.Checked == true)
                {
                    speedArray.Add(avaliblePortSpeedArray[i].ToString());
                }
            }
            Properties.Settings.Default.CurrentDevSpeedArray = speedArray;

            // These casts fit because both control ranges lie within 0–255.
            Properties.Settings.Default.StartSearchAddress = (byte)startAddrNumericUpDown.Value;
            Properties.Settings.Default.EndSearchAddress = (byte)endAddrNumericUpDown.Value;

            int timeout;
            // Text that is not an integer, such as "1,5", leaves the previously saved timeout
            // unchanged.
            if (Int32.TryParse(timeoutTextBox.Text, out timeout))
            {
                Properties.Settings.Default.TimeoutValue = timeout;
            }
            Properties.Settings.Default.AutoTimeout = autoTimeoutCheckBox.Checked;
            Properties.Settings.Default.ConnectionPropertiesFormLocation = this.Location;
            Properties.Settings.Default.Save();
        }

        private void autoTimeoutCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // With Auto checked the timeout can't be edited, though its text is still parsed and
            // saved on close.
            timeoutTextBox.ReadOnly = autoTimeoutCheckBox.Checked;
        }
    }
}
