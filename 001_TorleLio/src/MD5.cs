using System.Text;

namespace TorleLio
{
    /// <summary>
    /// MD5 digest of a string as lowercase hex, used for the request sign.
    /// </summary>
    public class MD5
    {
        public static string GetMd5String(string source)
        {
            byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(source));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
    }
}
