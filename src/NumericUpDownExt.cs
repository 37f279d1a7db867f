/*
 * Shows a mask instead of the number: value 1 displays "XX , XX", 0 "X , XXX", 4 and above "XXXX".
 */
using System.Windows.Forms;

namespace Scanner
{
    public class NumericUpDownExt : NumericUpDown 
    {
        protected override void UpdateEditText()
        {
            string mask = "XXXX";
            int pos = (int)Value;
            if(pos < mask.Length)
            {
                mask = mask.Insert(pos + 1, " , ");
            }
            this.Text = mask;
        }
    }
}
