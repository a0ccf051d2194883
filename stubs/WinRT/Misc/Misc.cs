// Stand-in for the Windows Phone 8.1 runtime (Windows.Security.ExchangeActiveSyncProvisioning, Windows.Data.*, Windows.Web.Http, Windows.Phone.Notification.Management): device info and XML document.
using System;
using System.Xml.Linq;

namespace Windows.Security.ExchangeActiveSyncProvisioning
{
    /// <summary>
    /// Each property returns a fixed string in this stub, where the platform reports the actual
    /// device's manufacturer, model, name and operating system.
    /// </summary>
    public sealed class EasClientDeviceInformation
    {
        public string SystemManufacturer => "StandIn";
        public string SystemProductName => "Phone_81";
        public string FriendlyName => "Stand-in Phone";
        public string OperatingSystem => "WindowsPhone";
    }
}

namespace Windows.Data.Xml.Dom
{
    public sealed class XmlDocument
    {
        private XDocument _doc = new XDocument();

        public void LoadXml(string xml) => _doc = XDocument.Parse(xml);

        public string GetXml() => _doc.ToString(SaveOptions.DisableFormatting);
    }
}

namespace Windows.Data.Json
{
    public enum JsonValueType { Null = 0, Boolean = 1, Number = 2, String = 3, Array = 4, Object = 5 }
}

namespace Windows.Web.Http
{
    public sealed class HttpCookie { private HttpCookie() { } }
}

namespace Windows.Phone.Notification.Management
{
    public static class AccessoryManager { }
}
