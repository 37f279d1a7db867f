using System.Drawing;
using System.Windows.Forms;

namespace Scanner.Log
{
    /// <summary>
    /// Сохранение места чтения и выделения в поле лога при добавлении текста. Написано средствами
    /// самого TextBox, без user32.dll, которой нет под Mono.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Поле, приостановленное последним: его каретку возвращает GetCaretPos
        /// </summary>
        private static TextBoxBase caretOwner;

        public static void Suspend(this TextBoxBase textBox)
        {
            caretOwner = textBox;
            textBox.SuspendLayout();
        }

        public static void Resume(this TextBoxBase textBox)
        {
            textBox.ResumeLayout();
        }

        /// <summary>
        /// Y - индекс первого видимого символа
        /// </summary>
        public static Point GetScrollPoint(this TextBoxBase textBox)
        {
            return new Point(0, textBox.GetCharIndexFromPosition(new Point(1, 1)));
        }

        /// <summary>
        /// Прокручивает поле к символу, бывшему первым видимым, и оставляет выделение как было
        /// </summary>
        public static void SetScrollPoint(this TextBoxBase textBox, Point point)
        {
            int start = textBox.SelectionStart;
            int length = textBox.SelectionLength;
            textBox.Select(textBox.TextLength, 0);
            textBox.ScrollToCaret();
            textBox.Select(point.Y, 0);
            textBox.ScrollToCaret();
            textBox.Select(start, length);
        }

        /// <summary>
        /// Положение каретки приостановленного поля в его клиентских координатах: TextBox
        /// сообщает только выделение, каретка считается стоящей в его конце
        /// </summary>
        public static void GetCaretPos(out Point point)
        {
            point = caretOwner == null ? Point.Empty : caretOwner.GetPositionFromCharIndex(caretOwner.SelectionStart + caretOwner.SelectionLength);
        }
    }
}
