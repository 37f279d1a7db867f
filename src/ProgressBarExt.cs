/*
 * Progress bar drawn with the visual-style renderer that can print its value as a centered
 * percentage. The constructor reads VisualStyleInformation.IsEnabledByUser by reflection and turns
 * on user painting only when it is true, which is what routes painting to OnPaint.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Scanner
{
    public class ProgressBarExt : ProgressBar 
    {
        public ProgressBarExt() 
        {
            Type vsiType = typeof(VisualStyleInformation);
            PropertyInfo[] properties = vsiType.GetProperties();
            bool isEnabledByUser = (bool)properties.First(a => a.Name == "IsEnabledByUser").GetValue(null, BindingFlags.Static, null, null, null);
            if(isEnabledByUser)
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            }
            DoubleBuffered = true;
        }

        public bool ShowValue
        {
            get;
            set;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Mono paints every control through OnPaint, also without the visual styles the
            // renderer below needs, so there the bar keeps its own painting.
            if(!ProgressBarRenderer.IsSupported)
            {
                // Without renderer support the base control paints itself.
                base.OnPaint(e);
                return;
            }
            Rectangle bounds = ClientRectangle;
            Graphics graphics = e.Graphics;
            ProgressBarRenderer.DrawHorizontalBar(graphics, bounds);
            // Inset 3 pixels on each side; the chunks are drawn within this inner rectangle.
            bounds.Inflate(-3, -3);
            if(Value > 0)
            {
                // Width is Value/Maximum of the inner width: Value 50, Maximum 100, inner width
                // 194 gives 97 pixels.
                Rectangle clip = new Rectangle(bounds.X, bounds.Y, (int)Math.Round(((float)Value / (float)Maximum) * bounds.Width), bounds.Height);
                ProgressBarRenderer.DrawHorizontalChunks(graphics, clip);
            }
            string text = ShowValue ? Value.ToString() + '%' : "";
            using(Font f = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
            {
                SizeF valueSize = graphics.MeasureString(text, f);
                // Centered on the whole control; with ShowValue off an empty string is measured
                // and drawn, leaving only the bar.
                Point valuePos = new Point(Convert.ToInt32(Width / 2 - (valueSize.Width / 2)), Convert.ToInt32(Height / 2 - (valueSize.Height / 2)));
                graphics.DrawString(text, f, Brushes.Black, valuePos);
            }
        }
    }
}
