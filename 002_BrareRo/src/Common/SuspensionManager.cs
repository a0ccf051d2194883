/*
 * Keeps one process-wide dictionary whose entries are per-frame sub-dictionaries, each under the
 * key its frame was registered with, and writes it to or reads it from an XML file in the app's
 * local folder with a DataContractSerializer. Frames are registered first, pages fill their
 * sub-dictionary through SessionStateForFrame, SaveAsync writes the whole map and RestoreAsync
 * replaces it. Any error in saving or restoring reaches the caller wrapped in a
 * SuspensionManagerException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml.Controls;

namespace BrareRo.Common
{
    /// <summary>
    /// Keeps the session state of the registered frames and writes it to the local folder on
    /// suspension, so that a terminated app can restore it on its next launch.
    /// </summary>
    internal sealed class SuspensionManager
    {
        private const string SessionStateFilename = "_sessionState.xml";
        private static Dictionary<string, object> _sessionState = new Dictionary<string, object>();
        /// <summary>
        /// Registering a frame again overwrites its key, and two frames given the same key share
        /// one sub-dictionary.
        /// </summary>
        private static readonly Dictionary<Frame, string> _registeredFrames = new Dictionary<Frame, string>();

        public static Dictionary<string, object> SessionState
        {
            get { return _sessionState; }
        }

        public static void RegisterFrame(Frame frame, string sessionStateKey)
        {
            _registeredFrames[frame] = sessionStateKey;
        }

        public static Dictionary<string, object> SessionStateForFrame(Frame frame)
        {
            string key;
            // A null or unregistered frame gets the shared "_unregistered" entry instead of an
            // error.
            if (frame == null || !_registeredFrames.TryGetValue(frame, out key))
            {
                key = "_unregistered";
            }
            if (!_sessionState.ContainsKey(key))
            {
                _sessionState[key] = new Dictionary<string, object>();
            }
            return (Dictionary<string, object>)_sessionState[key];
        }

        public static async Task SaveAsync()
        {
            try
            {
                // The nested per-frame dictionaries are declared as a known type so they can be
                // written inside the outer one.
                var serializer = new DataContractSerializer(typeof(Dictionary<string, object>), new[] { typeof(Dictionary<string, object>) });
                string path = Path.Combine(ApplicationData.Current.LocalFolder.Path, SessionStateFilename);
                using (Stream stream = File.Create(path))
                {
                    serializer.WriteObject(stream, _sessionState);
                }
            }
            catch (Exception e)
            {
                throw new SuspensionManagerException(e);
            }
        }

        public static async Task RestoreAsync()
        {
            try
            {
                var serializer = new DataContractSerializer(typeof(Dictionary<string, object>), new[] { typeof(Dictionary<string, object>) });
                string path = Path.Combine(ApplicationData.Current.LocalFolder.Path, SessionStateFilename);
                using (Stream stream = File.OpenRead(path))
                {
                    // The whole map is replaced, so sub-dictionaries fetched before this call are
                    // no longer in what SaveAsync writes; restore before pages read their state. A
                    // missing file also ends in the exception.
                    _sessionState = (Dictionary<string, object>)serializer.ReadObject(stream);
                }
            }
            catch (Exception e)
            {
                throw new SuspensionManagerException(e);
            }
        }
    }

    public class SuspensionManagerException : Exception
    {
        public SuspensionManagerException(Exception e)
            : base("SuspensionManager failed", e)
        {
        }
    }
}
