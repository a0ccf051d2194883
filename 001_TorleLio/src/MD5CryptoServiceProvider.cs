/*
 * Declares MD5CryptoServiceProvider with no members of its own, so all its behaviour comes from
 * MD5.
 */
namespace TorleLio
{
    public class MD5CryptoServiceProvider : MD5
    {
    }
}
