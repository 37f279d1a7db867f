/*
 * User control that lists serial port names and port speeds in two drop-down lists and fills both
 * once in its constructor. The write-only array setters add entries to what is already listed and
 * never clear it. The private SerialPort and PortSpeed properties read and write the selected
 * text. An empty port name falls back to the first listed port.
 */
using System.Windows.Forms;
using System.Resources;
using Scanner.Device.Series92;

namespace Scanner
{
    public partial class ConnectionPanel : UserControl
    {
        public ConnectionPanel()
        {
            this.InitializeComponent();
            // This must come after InitializeComponent, because both setters write into combo
            // boxes that it creates.
            this.SerialPortArray = Utils.GetPortNames();
            this.PortSpeedArray = Series92Helper.GetAvaliblePortSpeedArray();
        }

        public string[] SerialPortArray
        {
            set
            {
                foreach (string name in value)
                {
                    this.portComboBox.Items.Add(name);
                }
            }
        }

        private string SerialPort
        {
            get
            {
                return this.portComboBox.Text;
            }

            set
            {
                // An empty name selects the first listed port instead. If no ports are listed, the
                // selection is left unchanged.
                if (value != string.Empty)
                {
                    this.portComboBox.Text = value;
                }
                else
                {
                    if (this.portComboBox.Items.Count != 0)
                    {
                        this.portComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        public uint[] PortSpeedArray
        {
            set
            {
                foreach (uint speed in value)
                {
                    int s = (int)speed;
                    // Speeds are stored as int items, so PortSpeed can parse the displayed text
                    // back into an int.
                    this.speedComboBox.Items.Add(s);
                }
            }
        }

        private int PortSpeed
        {
            get
            {
                // int.Parse throws FormatException while no speed is selected, because a
                // DropDownList combo box then has empty text.
                return int.Parse(this.speedComboBox.Text);
            }

            set
            {
                this.speedComboBox.Text = value.ToString();
            }
        }
    }
}
