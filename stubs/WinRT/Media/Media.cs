// Stand-in for the Windows Phone 8.1 runtime (Windows.Media.*): voice command results and the voice command set install.
using System.Collections.Generic;
using Windows.Foundation;
using Windows.Storage;

namespace Windows.Media.SpeechRecognition
{
    /// <summary>Host: what the voice command said (its rule path, text and semantic properties).</summary>
    public sealed class SpeechRecognitionResult
    {
        public SpeechRecognitionResult(string text, IReadOnlyList<string> rulePath, IReadOnlyDictionary<string, IReadOnlyList<string>> properties)
        {
            Text = text;
            RulePath = rulePath;
            SemanticInterpretation = new SpeechRecognitionSemanticInterpretation(properties);
        }

        public string Text { get; }
        public IReadOnlyList<string> RulePath { get; }
        public SpeechRecognitionSemanticInterpretation SemanticInterpretation { get; }
    }

    public sealed class SpeechRecognitionSemanticInterpretation
    {
        internal SpeechRecognitionSemanticInterpretation(IReadOnlyDictionary<string, IReadOnlyList<string>> properties) { Properties = properties; }
        public IReadOnlyDictionary<string, IReadOnlyList<string>> Properties { get; }
    }

    public static class VoiceCommandManager
    {
        /// <summary>Host hook: paths of the voice command definition files installed.</summary>
        public static List<string> InstalledCommandSets { get; } = new List<string>();

        public static IAsyncAction InstallCommandSetsFromStorageFileAsync(StorageFile file) => AsyncResult.Of(() =>
        {
            lock (InstalledCommandSets) InstalledCommandSets.Add(file.Path);
        });
    }
}

namespace Windows.Media.Capture
{
    public sealed class MediaCapture { private MediaCapture() { } }
}

namespace Windows.Media.Core
{
    public sealed class MediaSource { private MediaSource() { } }
}

namespace Windows.Media.Playback
{
    public static class BackgroundMediaPlayer { }
}
