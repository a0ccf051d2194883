namespace BrareRo.Model
{
    /// <summary>
    /// Login JSON of another account's sign-in page: {code, data{uid, userInfo{nickname, icon{l}}}}.
    /// </summary>
    public class JsonUserData
    {
        public string code { get; set; }
        public UserData data { get; set; }

        public class UserData
        {
            public string uid { get; set; }
            public UserInfo userInfo { get; set; }
        }

        public class UserInfo
        {
            public string nickname { get; set; }
            public UserIcon icon { get; set; }
        }

        public class UserIcon
        {
            public string l { get; set; }
        }
    }
}
