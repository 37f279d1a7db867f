/*
 * Static conversion helpers: hex dumps of byte arrays and back, conversions between numbers and
 * unpacked BCD where each byte holds one decimal digit, and a list of serial port names without
 * duplicates. The decimal separator is captured once from the culture of the thread that first
 * uses the class, and the BCD text conversions rely on it to insert or remove the point.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Globalization;

namespace Scanner
{
    /// <summary>
    /// Служебный класс, предоставляющий полезные функции
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Captured once in the static constructor from the thread that first touches Utils. Later
        /// culture changes are not reflected here.
        /// </summary>
        private static CultureInfo defaultCulture;
        private static string decimalSeparator;

        static Utils()
        {
            defaultCulture = Thread.CurrentThread.CurrentCulture;
            decimalSeparator = defaultCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>
        /// Системная культура
        /// </summary>
        public static CultureInfo DefaultCulture { get { return defaultCulture; } }
        /// <summary>
        /// Десятичный разделитель дробной части
        /// </summary>
        public static string DecimalSeparator { get { return decimalSeparator; } }        

        /// <summary>
        /// Конвертировать массив byte в массив символов
        /// </summary>
        public static string ByteArrayToString(byte[] data, int length)
        {
            // Capacity comes from data.Length but the loop runs to length, which must not exceed
            // data.Length. For example, { 0x0A, 0xFF } with length 2 gives "0A FF " with a
            // trailing space.
            StringBuilder sb = new StringBuilder(data.Length * 3);
            for (int i = 0; i < length; i++)
            {
                sb.Append(data[i].ToString("X2") + " ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Конвертировать строку в массив byte
        /// </summary>
        public static byte[] StringToByteArray(string data, int length)
        {
            // The array is sized by the token count while the loop runs to length, so length must
            // not exceed the token count. Positions past length stay zero.
            string[] array = data.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] bytes = new byte[array.Length];
            for (int i = 0; i < length; i++)
            {
                bytes[i] = byte.Parse(array[i], System.Globalization.NumberStyles.HexNumber);
            }
            return bytes;
        }

        /// <summary>
        /// Each byte is appended as its decimal text, and a separator is inserted after
        /// pointPosition + 1 digits: bytes 1,2,3,4 with pointPosition 1 give "12.34". A byte above
        /// 9 appends several characters and shifts the point.
        /// </summary>
        public static double BCDToDouble(byte[] data, byte offset, byte length, byte pointPosition)
        {
            string number = "";
            for (int i = 0; i < length; ++i)
            {
                number += data[i + offset];
            }
            number = number.Insert(pointPosition + 1, decimalSeparator);
            return Double.Parse(number);
        }

        /// <summary>
        /// Writes the digits of |value| from the left, padded with zeros on the right or cut to
        /// length, so the sign is dropped. It returns the integer digit count minus one, the same
        /// convention as pointPosition: 12.5 with length 4 writes 1,2,5,0 and returns 1.
        /// </summary>
        public static int DoubleToBCD(double value, byte[] data, int offset, int length)
        {
            string buffer;
            int pointPosition;
            value = Math.Abs(value);
            buffer = value.ToString();
            pointPosition = buffer.IndexOf(decimalSeparator);
            if (pointPosition < 0)
            {
                pointPosition = buffer.Length;
            }
            else
            {
                buffer = buffer.Remove(pointPosition, 1);
            }
            if (length > buffer.Length)
            {
                buffer = buffer.PadRight(length, '0');
            }
            if (length < buffer.Length)
            {
                buffer = buffer.Substring(0, length);
            }
            for (int i = 0; i < buffer.Length; ++i)
            {
                data[i + offset] = (byte)(buffer[i] - '0');
            }
            return pointPosition - 1;
        }

        public static void DoubleToBCD(double value, byte[] data, int offset, int length, int pointPosition)
        {
            // The number of decimals is the length minus the integer digits, so a zero result gives
            // no separator and nothing is removed.
            string format = "{0:f" + (length - (pointPosition + 1)) + "}";
            // For example, 3.7 with length 4 and pointPosition 1 formats as 3.70, becomes 370, and
            // is padded left to 0,3,7,0. When the result is too long, the rightmost digits are
            // kept.
            string buffer = String.Format(format, Math.Abs(value));
            int index = buffer.IndexOf(decimalSeparator);
            if (index >= 0)
                buffer = buffer.Remove(index, 1);
            if (length < buffer.Length)
            {
                buffer = buffer.Substring(buffer.Length - length);
            }
            if (length > buffer.Length)
            {
                buffer = buffer.PadLeft(length, '0');
            }
            for (int i = 0; i < buffer.Length; ++i)
            {
                data[i + offset] = (byte)(buffer[i] - '0');
            }
        }

        /// <summary>
        /// Takes only the first character of each byte's decimal text, so a byte of 12 contributes
        /// 1, and bytes 1,2,5 give 125. A length of 0 leaves an empty string, which UInt64.Parse
        /// rejects with an exception.
        /// </summary>
        public static UInt64 BCDToUint(byte[] data, int offset, int length)
        {
            string number = "";
            for (int i = 0; i < length; ++i)
            {
                number += data[i + offset].ToString().Substring(0, 1);
            }
            return UInt64.Parse(number);
        }

        /// <summary>
        /// Pads with zeros on the left. When the number is too long, the leftmost digits are kept,
        /// so 1234 with length 3 writes 1,2,3.
        /// </summary>
        public static void UIntToBCD(UInt64 value, byte[] data, int offset, int length)
        {
            string buffer = value.ToString();
            if (length > buffer.Length)
            {
                buffer = buffer.PadLeft(length, '0');
            }
            if (length < buffer.Length)
            {
                buffer = buffer.Substring(0, length);
            }
            for (int i = 0; i < buffer.Length; ++i)
            {
                data[i + offset] = (byte)(buffer[i] - '0');
            }
        }

        /// <summary>
        /// Duplicate names are removed with Distinct; a list of zero or one name is returned as is.
        /// </summary>
        public static string[] GetPortNames()
        {
            string[] ports = SerialPort.GetPortNames();
            if (ports.Length <= 1)
            {                
                return ports;
            }
            return ports.Distinct().ToArray();
        }
    }
}
