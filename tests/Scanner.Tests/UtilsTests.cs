using Xunit;

namespace Scanner.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void BcdConversionsKeepTheDigitsOfTheSettingsBlock()
        {
            byte[] data = new byte[8];

            Utils.UIntToBCD(80, data, 1, 3);
            Assert.Equal(new byte[] { 0, 0, 8, 0 }, data.Take4());
            Assert.Equal(80UL, Utils.BCDToUint(data, 1, 3));
            Utils.UIntToBCD(12345, data, 0, 4);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, data.Take4());

            // Fixed point: two integer digits, as the display time and relay delay are kept.
            Utils.DoubleToBCD(2.5, data, 0, 4, 1);
            Assert.Equal(new byte[] { 0, 2, 5, 0 }, data.Take4());
            Assert.Equal(2.5, Utils.BCDToDouble(data, 0, 4, 1));
            Utils.DoubleToBCD(123.45, data, 0, 4, 1);
            Assert.Equal(new byte[] { 2, 3, 4, 5 }, data.Take4());
            // Integer digits only, no decimals.
            Utils.DoubleToBCD(987, data, 0, 3, 2);
            Assert.Equal(new byte[] { 9, 8, 7, 5 }, data.Take4());

            // Left-aligned: the sign is dropped and the index of the last integer digit returned.
            Assert.Equal(0, Utils.DoubleToBCD(-3.5, data, 0, 4));
            Assert.Equal(new byte[] { 3, 5, 0, 0 }, data.Take4());
        }
    }

    internal static class ByteArrayExtensions
    {
        public static byte[] Take4(this byte[] data)
        {
            return new[] { data[0], data[1], data[2], data[3] };
        }
    }
}
