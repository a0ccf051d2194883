/*
 * Keeps one shared key state that is fetched over HTTP and turned into time-based request keys.
 * StartKey downloads a brace-delimited text of name/value pairs, and OnGetKey stores a server
 * timestamp "t" and hex payloads "k", "m" and "u", which DecodeKey turns into values through the
 * Cryptography decoder. GetKey, GetM3U8Key and GetMp4Key then add the whole seconds elapsed since
 * the fetch to that timestamp. From it they build an MD5 signature or XOR-derived numbers. Each
 * returns 3 while a fetch is in progress.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage;
using TorleLio;

namespace BrareRo.Helper
{
    /// <summary>
    /// The private constructor and the eagerly built _instance make this a single shared object
    /// reached through Instance.
    /// </summary>
    public sealed class syleVoKey
    {
        /// <summary>
        /// Reports only the general key used by GetKey; the Mp4 and M3U8 keys have separate flags.
        /// </summary>
        public bool HasKey
        {
            get
            {
                return m_hasKey;
            }
        }

        public static syleVoKey Instance
        {
            get
            {
                return _instance;
            }
        }

        private static readonly Uri _keyUri = new Uri("http://pdata.video-service.example/k");

        private static readonly syleVoKey _instance = new syleVoKey();

        private const string   defaultkey = ")(*&^html@#$%a";
        private const string   skey = "!z@#$@sedq2s*#(^";

        /// <summary>
        /// One client is reused for every StartKey request.
        /// </summary>
        private HttpClient     _httpClient = new HttpClient();

        private bool           m_hasKey;
        private bool           m_hasKeyM3U8;
        private bool           m_hasKeyMp4;

        /// <summary>
        /// Set only for the duration of StartKey. While it is true, the three getters return 3,
        /// ResetKey does nothing and OnGetKey accepts data.
        /// </summary>
        private bool           m_isRunning;
        private string         m_key = "";
        private long           m_keyM3U8;
        private long           m_keyMp4;
        /// <summary>
        /// Server-supplied seconds value from the "t" entry. It is 0 when reset.
        /// </summary>
        private long           m_timestamp;

        /// <summary>
        /// Local time when a key flag last became true. Elapsed time is measured from here to
        /// advance m_timestamp.
        /// </summary>
        private DateTime       m_getKeyTick;

        private syleVoKey()
        {
        }

        /// <summary>
        /// Maps one ASCII hex digit to its value and gives -1 for anything else. For example, 'b'
        /// (0x62) gives 0x62 - 0x61 + 10 = 11.
        /// </summary>
        private int ctoi(byte ch)
        {
            if (ch <= 0x39 && ch >= 0x30)
            {
                return ch - 0x30;
            }
            else if (ch <= 0x46 && ch >= 0x41)
            {
                return ch - 0x41 + 10;
            }
            else if (ch <= 0x66 && ch >= 0x61)
            {
                return ch - 0x61 + 10;
            }
            return -1;
        }

        /// <summary>
        /// Reads keyString as hex pairs. "4f" becomes 4 * 16 + 15 = 79. It then decodes the bytes
        /// with the fixed skey and keeps the text after the first 10 characters. An odd-length
        /// input, or decoded text that is too short, leaves key unchanged. A non-hex character
        /// makes ctoi return -1, and Convert.ToByte then throws OverflowException.
        /// </summary>
        private void DecodeKey(ref string keyString, ref string key)
        {
            if (keyString.Length % 2 == 0)
            {
                byte[] byteskey = Encoding.UTF8.GetBytes(skey);
                List<byte> bytesString = new List<byte>();

                int c, d;
                c = d = 0;

                for (int i = 0; i < keyString.Length; ++i)
                {
                    if (i % 2 == 0)
                    {
                        c = ctoi(Convert.ToByte(keyString[i]));
                    }
                    else
                    {
                        d = ctoi(Convert.ToByte(keyString[i]));
                        bytesString.Add(Convert.ToByte(c * 0x10 + d));
                    }
                }

                byte[] bytes = bytesString.ToArray();

                Cryptography crypt = new Cryptography();
                crypt.es_set_key(byteskey);
                crypt.es_decoder(ref bytes);

                string destString = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                if (destString.Length >= 10)
                {
                    key = destString.Substring(10);
                }
            }
        }

        #region key
        /// <summary>
        /// Returns 3 when busy and 2 for an empty uri; otherwise it writes the MD5 of time bucket +
        /// key + uri and returns 0. A null uri throws on the Length check.
        /// </summary>
        public int GetKey(ref string key, string uri)
        {
            if (m_isRunning)
            {
                return 3;
            }

            if (uri.Length == 0)
            {
                return 2;
            }

            if (m_hasKey)
            {
                var currentTick = DateTime.Now;

                const long t = 10000000L;

                // Ticks are 100 ns units, so dividing by 10,000,000 gives the whole seconds since
                // the key arrived. This advances the server timestamp without asking the server
                // again.
                long x = (currentTick.Ticks - m_getKeyTick.Ticks) / t;

                var y = m_timestamp + x;
                const long z = 600;
                // Integer division by 600 makes 10-minute buckets. For example, y = 1,200,599
                // gives 2000 and y = 1,200,600 gives 2001, so the same uri keeps the same
                // signature inside one window.
                y = y / z;

                string temp = Convert.ToString(y) + m_key + uri;
                key = MD5.GetMd5String(temp);
            }
            else
            {
                // Without a fetched key, the time comes from the local clock as seconds since
                // 1970-01-01 and is combined with the built-in defaultkey. m_timestamp is still
                // added, and it is 0 after a reset.
                var bjTick = TimeZoneInfo.ConvertTime(DateTime.Now, TimeZoneInfo.Utc);
                var unixTick = TimeZoneInfo.ConvertTime(new DateTime(1970, 1, 1), TimeZoneInfo.Local);
                var span = bjTick - unixTick;

                var timestamp = (long)span.TotalSeconds;

                timestamp = (m_timestamp + timestamp);
                const long z = 600;
                timestamp = timestamp / z;

                string temp = Convert.ToString(timestamp) + defaultkey + uri;
                key = MD5.GetMd5String(temp);
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Returns 1 when no M3U8 key is held. Otherwise it XORs the stored number with the current
        /// server-seconds value; for example, 5 ^ 3 = 6. Convert.ToUInt32 throws OverflowException
        /// if the result falls outside the uint range.
        /// </summary>
        public int GetM3U8Key(ref uint key)
        {
            if (m_isRunning)
            {
                return 3;
            }

            if (m_hasKeyM3U8)
            {
                var currentTick = DateTime.Now;

                const long t = 10000000L;

                long x = (currentTick.Ticks - m_getKeyTick.Ticks) / t;

                var y = m_timestamp + x;

                key = Convert.ToUInt32(m_keyM3U8 ^ y);

                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Same calculation as GetM3U8Key, but it uses the key decoded from the "m" entry.
        /// </summary>
        public int GetMp4Key(ref uint key)
        {
            if (m_isRunning)
            {
                return 3;
            }

            if (m_hasKeyMp4)
            {
                var currentTick = DateTime.Now;

                const long t = 10000000L;

                long x = (currentTick.Ticks - m_getKeyTick.Ticks) / t;

                var y = m_timestamp + x;

                key = Convert.ToUInt32(m_keyMp4 ^ y);

                return 0;
            }

            return 1;
        }

        /// <summary>
        /// Does nothing unless a fetch is running, so a response that arrives after StopKey is
        /// discarded. Braces and double quotes become spaces, then the text is split on commas and
        /// each entry on colons. For example, {"t":"5","k":"ab"} gives t=5 and k=ab. An entry with
        /// more or fewer than two parts, or an empty side, is dropped.
        /// </summary>
        private void OnGetKey(string result)
        {
            if (m_isRunning)
            {
                string strResult = result.Trim();
                if (strResult.StartsWith("{") && strResult.EndsWith("}"))
                {
                    string[] entries = strResult.Replace('{', ' ').Replace('}', ' ').Replace('"', ' ').Trim().Split(',');

                    Dictionary<string, string> infoMap = new Dictionary<string, string>();
                    foreach (string entry in entries)
                    {
                        string[] parts = entry.Split(':');

                        string key = "";
                        string value = "";

                        int i = 0;
                        foreach (string part in parts)
                        {
                            if (i == 0)
                            {
                                key = part.Trim();
                            }
                            else if (i == 1)
                            {
                                value = part.Trim();
                            }
                            ++i;
                        }

                        if (i == 2 && key.Length > 0 && value.Length > 0)
                        {
                            // A repeated name makes Dictionary.Add throw ArgumentException.
                            infoMap.Add(key, value);
                        }
                    }

                    string t = "";
                    string k = "";
                    string m = "";
                    string u = "";

                    if (infoMap.TryGetValue("t", out t))
                    {
                        // A non-numeric value throws FormatException.
                        m_timestamp = Convert.ToInt64(t);
                    }

                    if (infoMap.TryGetValue("k", out k))
                    {
                        // If decoding yields nothing, the previous m_key stays as it was.
                        DecodeKey(ref k, ref m_key);
                    }

                    if (infoMap.TryGetValue("m", out m))
                    {
                        string keyMp4 = "";
                        DecodeKey(ref m, ref keyMp4);
                        m_keyMp4 = Convert.ToInt64(keyMp4);
                    }

                    if (infoMap.TryGetValue("u", out u))
                    {
                        string keyM3U8 = "";
                        DecodeKey(ref u, ref keyM3U8);
                        m_keyM3U8 = Convert.ToInt64(keyM3U8);
                    }

                    // All three flags share one timestamp and one tick, so any flag that becomes
                    // true resets the elapsed time for all three keys.
                    if (m_timestamp > 0 && m_key.Length > 0)
                    {
                        m_hasKey = true;

                        m_getKeyTick = System.DateTime.Now;
                    }
                    else
                    {
                        m_hasKey = false;
                    }

                    if (m_timestamp > 0 && m_keyMp4 > 0)
                    {
                        m_hasKeyMp4 = true;

                        m_getKeyTick = System.DateTime.Now;
                    }
                    else
                    {
                        m_hasKeyMp4 = false;
                    }

                    if (m_timestamp > 0 && m_keyM3U8 > 0)
                    {
                        m_hasKeyM3U8 = true;

                        m_getKeyTick = System.DateTime.Now;
                    }
                    else
                    {
                        m_hasKeyM3U8 = false;
                    }
                }
            }
        }

        /// <summary>
        /// A second call during a fetch returns at once. ConfigureAwait(false) lets OnGetKey run on
        /// a thread-pool thread rather than the caller's context. Any exception from the request or
        /// the parsing goes to the catch.
        /// </summary>
        public async Task StartKey()
        {
            if (m_isRunning)
            {
                return;
            }

            m_isRunning = true;

            try
            {
                string result = await _httpClient.GetStringAsync(_keyUri).ConfigureAwait(false);

                OnGetKey(result);
            }
            catch
            {
                ResetKey();
            }

            // Cleared on both paths so the getters stop returning 3.
            m_isRunning = false;
        }

        /// <summary>
        /// Ignored while a fetch is running, so it cannot clear state in the middle of StartKey.
        /// </summary>
        public void ResetKey()
        {
            if (!m_isRunning)
            {
                m_timestamp = 0;
                m_key = "";
                m_keyMp4 = 0;
                m_keyM3U8 = 0;
                m_hasKey = false;
                m_hasKeyMp4 = false;
                m_hasKeyM3U8 = false;
            }
        }

        /// <summary>
        /// Clears the busy flag first so that ResetKey actually clears the state and any pending
        /// response is ignored by OnGetKey.
        /// </summary>
        public void StopKey()
        {
            m_isRunning = false;

            ResetKey();
        }

    }
}
