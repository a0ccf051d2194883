/*
 * Extension helpers that decode big-endian unsigned integers and doubles from byte arrays, read a
 * 3-byte value from a BinaryReader, fetch an HTTP response body as text with cancellation, and
 * format numbers as hex digits. Each byte decoder checks for null and for enough bytes after
 * startIndex before indexing, so short input raises ArgumentException instead of an index error.
 * Hex formatting is built on one nibble-to-character converter.
 */
namespace BrareRo.Helper
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    static class Extensions
    {
        /// <summary>
        /// ReadBytes returns fewer than 3 bytes at end of stream, and ToUInt24 then throws
        /// ArgumentException.
        /// </summary>
        public static uint ReadUInt24(this BinaryReader reader)
        {
            return reader.ReadBytes(3).ToUInt24();
        }

        public static uint ToUInt32(this byte[] value, int startIndex = 0)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            if(value.Length < startIndex + 4)
            {
                throw new ArgumentException("Insufficient number of bytes to convert", "value");
            }

            // Most significant byte first: {0x00,0x00,0x01,0x02} gives 258. A lead byte of 0x80 or
            // more makes the shifted int negative, but the uint cast keeps the same bits.
            return (uint)(value[startIndex] << 24 | value[startIndex + 1] << 16 | value[startIndex + 2] << 8 | value[startIndex + 3]);
        }

        public static async Task<string> GetStringAsync(this HttpClient httpClient, string requestUri, CancellationToken cancellationToken)
        {
            if(httpClient == null)
            {
                throw new ArgumentNullException("httpClient");
            }

            if(requestUri == null)
            {
                throw new ArgumentNullException("requestUri");
            }

            // Runs after the null check, so null gets ArgumentNullException and blank text gets
            // ArgumentException.
            if(string.IsNullOrWhiteSpace(requestUri))
            {
                throw new ArgumentException("request uri is white space", "requestUri");
            }

            using(var response = await httpClient.GetAsync(requestUri, cancellationToken).ConfigureAwait(false))
            {
                // A non-success status throws HttpRequestException before any body is read.
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        public static int ToInt32(this string value) { return Utility.ToInt32(value); }

        public static double ToDouble(this string value) { return Utility.ToDouble(value); }

        public static uint ToUInt24(this byte[] value, int startIndex = 0)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            if(value.Length < startIndex + 3)
            {
                throw new ArgumentException("Insufficient number of bytes to convert", "value");
            }

            // Big-endian, so {0x01,0x02,0x03} gives 0x010203, which is 66051.
            return (uint)(value[startIndex] << 16 | value[startIndex + 1] << 8 | value[startIndex + 2]);
        }

        public static ushort ToUInt16(this byte[] value, int startIndex = 0)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            if(value.Length < startIndex + 2)
            {
                throw new ArgumentException("Insufficient number of bytes to convert", "value");
            }

            return (ushort)(value[startIndex] << 8 | value[startIndex + 1]);
        }

        public static double ToDouble(this byte[] value, int startIndex = 0)
        {
            if(value == null)
            {
                throw new ArgumentNullException("value");
            }

            if(value.Length < startIndex + 8)
            {
                throw new ArgumentException("Insufficient number of bytes to convert", "value");
            }

            var netArray = new byte[8];

            // Reversal puts the big-endian input into the low-byte-first order that BitConverter
            // reads on a little-endian machine.
            for(var i = 0; i < 8; i++)
            {
                netArray[i] = value[startIndex + 7 - i];
            }

            return BitConverter.ToDouble(netArray, 0);
        }

        public static char ToHexChar(this byte b)
        {
            // Only the low 4 bits count, and 10 to 15 map to 'A' to 'F'.
            b = (byte)(b & 0x0F);
            return b <= 9 ? (char)('0' + b) : (char)('A' + b - 0xA);
        }

        public static char ToHexChar(this int i) { return ToHexChar((byte)i); }

        public static char ToHexChar(this ushort word) { return ToHexChar((byte)word); }

        /// <summary>
        /// Low byte first, each byte high nibble first: 0x1234 gives "3412".
        /// </summary>
        public static string ToHexString(this ushort word)
        {
            return ToHexChar(word >> 4).ToString() +
                ToHexChar(word).ToString() +
                ToHexChar(word >> 12).ToString() +
                ToHexChar(word >> 8).ToString();
        }

        /// <summary>
        /// Low 16 bits then high 16 bits, so 0x12345678 gives "78563412".
        /// </summary>
        public static string ToHexString(this int dword) { return ToHexString((ushort)dword) + ToHexString((ushort)(dword >> 16)); }
    }
}
