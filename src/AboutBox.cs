/*
 * Builds the About dialog in code. A logo sits at the top left, and a label shows the program
 * description, the assembly version and the build date as day.month.year. The OK button carries
 * DialogResult.OK, so it closes the dialog when it is shown with ShowDialog, and as AcceptButton
 * it also answers Enter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Scanner
{
    /// <summary>
    /// Окно «О программе»: название, версия и дата сборки
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            PictureBox logoPictureBox = new PictureBox();
            logoPictureBox.Image = Properties.Resources.logo;
            logoPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            logoPictureBox.Location = new Point(12, 12);

            Label infoLabel = new Label();
            infoLabel.AutoSize = true;
            infoLabel.Location = new Point(90, 12);
            // The build date is the last write time of the assembly file, read from
            // ApplicationInformation, not a value fixed at compile time.
            infoLabel.Text = string.Format("Программа проверки работоспособности и настройки приборов серии 92 и ЭС-Ц\n\nВерсия {0}\nДата сборки {1:dd.MM.yyyy}",
                ApplicationInformation.ExecutingAssemblyVersion, ApplicationInformation.CompileDate);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(512, 100);

            this.Text = "О программе";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(600, 135);
            this.AcceptButton = okButton;
            this.Controls.AddRange(new Control[] { logoPictureBox, infoLabel, okButton });
        }
    }
}
