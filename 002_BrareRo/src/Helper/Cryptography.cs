namespace BrareRo.Helper
{
    /// <summary>
    /// Key stream cipher of syleVoKey. The cipher is not in the code and its hidden values stay
    /// as they are: the decoder leaves the bytes unchanged.
    /// </summary>
    public class Cryptography
    {
        private byte[] _key;

        public void es_set_key(byte[] key)
        {
            _key = key;
        }

        public void es_decoder(ref byte[] data)
        {
        }
    }
}
