// The start: does the phone's part and no more. It starts the video service replacement (or uses the one given),
// points the app at it through http_proxy, creates the window and UI thread of the runtime stand-in, creates
// BrareRo.App and calls OnLaunched with the command line's arguments, then reads commands and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.ApplicationModel.DataTransfer;
using Windows.Devices.Sensors;
using Windows.Media.SpeechRecognition;
using Windows.Networking.Connectivity;
using Windows.Phone.UI.Input;
using Windows.Storage;
using Windows.Storage.Pickers;
using Windows.System;
using Windows.UI.Core;
using Windows.UI.Notifications;
using Windows.UI.Popups;
using Windows.UI.StartScreen;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;

namespace Phone
{
    public static class Program
    {
        const string Help = "commands: show | tap NAME|TEXT [N] | hold NAME|TEXT [N] | type NAME TEXT | select NAME N | back | "
            + "scroll NAME | dialog N | shake | rotate | net wifi|cellular|none | pick FILE | tiles | wait | quit";

        public static int Main(string[] args)
        {
            List<string> rest = args.ToList();
            string server = null;
            int i = rest.IndexOf("--server");
            if (i >= 0 && i + 1 < rest.Count)
            {
                server = rest[i + 1];
                rest.RemoveRange(i, 2);
            }
            if (server == null)
            {
                int port = FreePort();
                VideoServer.Server.Start(port);
                server = "http://127.0.0.1:" + port;
            }
            Start(server, string.Join(" ", rest));
            Console.WriteLine(Help);
            string line;
            while (!App.HasExited && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    Quit();
                    break;
                }
                Console.WriteLine(Command(line));
            }
            return 0;
        }

        static Windows.UI.Xaml.Application App
        {
            get { return Windows.UI.Xaml.Application.Current; }
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Points every host the app names at the server, then launches the app with the arguments.</summary>
        public static void Start(string server, string arguments)
        {
            Environment.SetEnvironmentVariable("http_proxy", server);
            Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
            UIThread.Start();
            UIThread.Invoke(() =>
            {
                // A new start finds an empty window, as after the phone ended the app.
                FrameworkElement shown = (Window.Current.Content as Frame)?.Content as FrameworkElement;
                if (shown != null)
                    shown.RaiseUnloaded();
                Window.Current.Content = null;
                MessageDialog.OpenDialogs.Clear();
                Popup.OpenPopups.Clear();
                BrareRo.App app = new BrareRo.App();
                // What the app swallows is still told on the console.
                app.UnhandledException += (sender, e) => Console.Error.WriteLine("app: " + e.Exception);
                if (arguments.StartsWith("voice:"))
                    app.Activate(Voice(arguments.Substring(6)));
                else
                    app.Launch(new LaunchActivatedEventArgs(arguments, "App", ApplicationExecutionState.NotRunning));
            });
            UIThread.WaitIdle();
        }

        /// <summary>What the phone's speech recognition makes of a spoken command: the app's voice command whose
        /// name the words start with, the longest (播放记录 before 播放), and its navigation target.</summary>
        static VoiceCommandActivatedEventArgs Voice(string words)
        {
            XDocument vcd = XDocument.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "VoiceCommandDefinition_8.1.xml"));
            XElement command = vcd.Descendants().Where(e => e.Name.LocalName == "Command")
                .Where(e => words.StartsWith((string)e.Attribute("Name"))).MaxBy(e => ((string)e.Attribute("Name")).Length);
            string target = (string)command.Elements().First(e => e.Name.LocalName == "Navigate").Attribute("Target");
            return new VoiceCommandActivatedEventArgs(new SpeechRecognitionResult(words, new[] { (string)command.Attribute("Name") },
                new Dictionary<string, IReadOnlyList<string>> { ["NavigationTarget"] = new[] { target } }));
        }

        /// <summary>Raises Suspending and waits for its deferrals, as the phone does before it ends the app.</summary>
        public static void Quit()
        {
            SuspendingEventArgs e = new SuspendingEventArgs();
            UIThread.Invoke(() => App.RaiseSuspending(e));
            e.SuspendingOperation.WhenDeferralsComplete.Wait(5000);
            UIThread.WaitIdle();
        }

        /// <summary>Carries out one typed command on the UI thread and answers what the screen shows after it.</summary>
        public static string Command(string line)
        {
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return "";
            string answer = "";
            try
            {
                switch (parts[0])
                {
                    case "show":
                        return UIThread.Invoke(Screen);
                    case "tap":
                    case "hold":
                        // The target may hold spaces; a last word that is a number is the list item.
                        string target = line.Trim().Substring(parts[0].Length).Trim();
                        int space = target.LastIndexOf(' ');
                        int n;
                        string[] touched = space > 0 && int.TryParse(target.Substring(space + 1), out n)
                            ? new[] { target.Substring(0, space), n.ToString() } : new[] { target };
                        answer = UIThread.Invoke(() => Touch(parts[0] == "hold", touched));
                        break;
                    case "type":
                        answer = UIThread.Invoke(() =>
                        {
                            DependencyObject box = Find(parts[1]);
                            string text = parts.Length > 2 ? parts[2] : "";
                            if (box is PasswordBox)
                                ((PasswordBox)box).Password = text;
                            else
                                ((TextBox)box).Text = text;
                            return "";
                        });
                        break;
                    case "select":
                        answer = UIThread.Invoke(() => { Select(Find(parts[1]), int.Parse(parts[2])); return ""; });
                        break;
                    case "back":
                        bool handled = UIThread.Invoke(() => HardwareButtons.PressBack());
                        if (!handled)
                        {
                            Quit();
                            UIThread.Invoke(() => App.Exit());
                            answer = "(the app was left)";
                        }
                        break;
                    case "scroll":
                        UIThread.Invoke(() =>
                        {
                            ScrollViewer viewer = Descendants(Find(parts[1])).OfType<ScrollViewer>().First();
                            viewer.ChangeView(null, viewer.ScrollableHeight, null);
                        });
                        break;
                    case "dialog":
                        MessageDialog dialog = MessageDialog.OpenDialogs.FirstOrDefault();
                        if (dialog == null)
                            return "no dialog";
                        UIThread.Invoke(() => dialog.Choose(int.Parse(parts[1])));
                        break;
                    case "shake":
                        UIThread.Invoke(() => Accelerometer.Shake());
                        break;
                    case "rotate":
                        UIThread.Invoke(() => Windows.Graphics.Display.DisplayInformation.Turn());
                        break;
                    case "net":
                        UIThread.Invoke(() => NetworkInformation.SetConnection(parts[1]));
                        break;
                    case "pick":
                        string file = parts.Length > 1 ? line.Trim().Substring(5) : "";
                        UIThread.Invoke(() =>
                        {
                            StorageFile picked = StorageFile.GetFileFromPathAsync(System.IO.Path.GetFullPath(file)).AsTask().Result;
                            App.Activate(new FileOpenPickerContinuationEventArgs(picked));
                        });
                        break;
                    case "tiles":
                        // and the app tile's live notifications: the image and text of each
                        IList<TileNotification> live = TileUpdateManager.CreateTileUpdaterForApplication().Updates;
                        lock (live)
                            return string.Join("\n", SecondaryTile.Pinned.Select(t => "tile " + t).Concat(live
                                .Select(n => XDocument.Parse(n.Content.GetXml()))
                                .Select(x => "live " + string.Join(" ", x.Descendants("image").Select(m => (string)m.Attribute("src")))
                                    + " \"" + string.Join(" ", x.Descendants("text").Select(t => t.Value)) + "\"")));
                    case "wait":
                        break;
                    default:
                        return Help;
                }
            }
            catch (Exception ex)
            {
                return "error: " + ex.Message;
            }
            UIThread.WaitIdle();
            return answer + News();
        }

        static int _launched, _shared;
        static string _toast;

        /// <summary>What the phone itself showed since the last command: open dialogs, launched addresses and what the
        /// share sheet was handed.</summary>
        static string News()
        {
            List<string> news = new List<string>();
            news.AddRange(Since(Launcher.LaunchedUris, ref _launched).Select(u => "launched " + u));
            news.AddRange(Since(DataTransferManager.Shared, ref _shared));
            news.AddRange(MessageDialog.OpenDialogs.Select(d => "dialog " + d));
            // The app's toast sits in the frame's template, beside the page.
            TextBlock toast = Window.Current.Content == null ? null
                : Descendants(Window.Current.Content).OfType<TextBlock>().FirstOrDefault(t => t.Name == "txtToast");
            string text = toast == null ? null : UIThread.Invoke(() => toast.Text);
            if (!string.IsNullOrEmpty(text) && text != _toast)
                news.Add("toast " + text);
            _toast = text;
            return string.Join("\n", news);
        }

        /// <summary>The entries of a list the stand-in keeps for the host added since the last look.</summary>
        static List<T> Since<T>(List<T> list, ref int seen)
        {
            lock (list)
            {
                List<T> added = list.Skip(seen).ToList();
                seen = list.Count;
                return added;
            }
        }

        #region the screen
        /// <summary>The current page's tree: names, texts, button contents, list items and group keys, player state, open flyouts, dialogs.</summary>
        public static string Screen()
        {
            List<string> lines = new List<string>();
            Frame frame = Window.Current.Content as Frame;
            object page = frame != null ? frame.Content : Window.Current.Content;
            lines.Add("page " + (page == null ? "(none)" : page.GetType().Name));
            if (page is DependencyObject)
                Walk((DependencyObject)page, 1, lines);
            foreach (Popup popup in Popup.OpenPopups)
                Walk(popup, 1, lines);
            foreach (DependencyObject shown in FlyoutElements())
                Walk(shown, 1, lines);
            string news = News();
            if (news != "")
                lines.Add(news);
            return string.Join("\n", lines);
        }

        /// <summary>What the open flyouts show: a menu's items, a flyout's content.</summary>
        static IEnumerable<DependencyObject> FlyoutElements()
        {
            return FlyoutBase.OpenFlyouts.SelectMany(f => f is MenuFlyout ? ((MenuFlyout)f).Items.Cast<DependencyObject>() : new[] { (DependencyObject)((Flyout)f).Content });
        }

        /// <summary>Children as the phone shows them (a page's app bar and its buttons among them).</summary>
        static IEnumerable<DependencyObject> Children(DependencyObject element)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
                yield return VisualTreeHelper.GetChild(element, i);
        }

        static void Walk(DependencyObject element, int depth, List<string> lines)
        {
            UIElement ui = element as UIElement;
            if (ui != null && ui.Visibility == Visibility.Collapsed)
                return;
            string key = GroupKey(element);
            if (key != null)
                lines.Add(new string(' ', depth * 2) + "group \"" + key + "\"");
            string text = Describe(element);
            if (text != null)
            {
                lines.Add(new string(' ', depth * 2) + text);
                depth++;
            }
            foreach (DependencyObject child in Children(element))
                Walk(child, depth, lines);
        }

        /// <summary>The key of the group whose first item this container shows, in a list of a grouped source, else null.</summary>
        static string GroupKey(DependencyObject container)
        {
            DependencyObject list = VisualTreeHelper.GetParent(container);
            while (list != null && !(list is ItemsControl))
                list = VisualTreeHelper.GetParent(list);
            CollectionViewSource view = list == null ? null : ((ItemsControl)list).ItemsSource as CollectionViewSource;
            if (view == null || !view.IsSourceGrouped || ((ItemsControl)list).IndexFromContainer(container) < 0)
                return null;
            object item = ((ItemsControl)list).ItemFromContainer(container);
            object group = ((IEnumerable)view.Source).Cast<object>().FirstOrDefault(g => ((IEnumerable)g).Cast<object>().FirstOrDefault() == item);
            return group == null ? null : "" + group.GetType().GetProperty("Key").GetValue(group);
        }

        static string Text(object element)
        {
            foreach (string name in new[] { "Text", "Content", "Label", "Header", "Title" })
            {
                PropertyInfo p = element.GetType().GetProperty(name);
                object v = p == null ? null : p.GetValue(element);
                if (v is string && (string)v != "")
                    return (string)v;
            }
            return null;
        }

        /// <summary>One line for an element that has a name or a text, else null.</summary>
        static string Describe(DependencyObject element)
        {
            FrameworkElement fe = element as FrameworkElement;
            string name = fe != null ? fe.Name : null;
            string text = Text(element);
            string extra = "";
            MediaElement player = element as MediaElement;
            if (player != null)
                extra = " [" + player.CurrentState + " " + player.Position.ToString(@"hh\:mm\:ss") + " " + player.Source + "]";
            Selector selector = element as Selector;
            if (selector != null)
                extra = " [" + selector.Items.Count + " items, selected " + selector.SelectedIndex + "]";
            else if (element is ItemsControl)
                extra = " [" + ((ItemsControl)element).Items.Count + " items]";
            if (string.IsNullOrEmpty(name) && text == null && extra == "")
                return null;
            return element.GetType().Name + (string.IsNullOrEmpty(name) ? "" : " #" + name) + (text == null ? "" : " \"" + text + "\"") + extra;
        }
        #endregion the screen

        #region finding and touching
        /// <summary>The element and all below it.</summary>
        public static IEnumerable<DependencyObject> Descendants(DependencyObject element)
        {
            yield return element;
            foreach (DependencyObject child in Children(element))
            {
                foreach (DependencyObject d in Descendants(child))
                    yield return d;
            }
        }

        /// <summary>The visible element with that name, else the first whose text is or contains it.</summary>
        public static DependencyObject Find(string nameOrText)
        {
            Frame frame = Window.Current.Content as Frame;
            DependencyObject root = (frame != null ? frame.Content : Window.Current.Content) as DependencyObject;
            // An open flyout or popup is on top of the page.
            List<DependencyObject> all = FlyoutElements().SelectMany(Descendants)
                .Concat(Popup.OpenPopups.SelectMany(p => Descendants(p))).Concat(Descendants(root))
                .Where(d => !(d is UIElement) || Shown((UIElement)d)).ToList();
            return all.FirstOrDefault(d => d is FrameworkElement && ((FrameworkElement)d).Name == nameOrText)
                ?? all.FirstOrDefault(d => Text(d) == nameOrText)
                ?? all.FirstOrDefault(d => Text(d) != null && Text(d).Contains(nameOrText))
                ?? throw new ArgumentException("nothing called " + nameOrText);
        }

        static bool Shown(UIElement element)
        {
            for (DependencyObject d = element; d != null; d = VisualTreeHelper.GetParent(d))
            {
                if (d is UIElement && ((UIElement)d).Visibility == Visibility.Collapsed)
                    return false;
            }
            return true;
        }

        static string Touch(bool hold, string[] target)
        {
            DependencyObject element = Find(target[0]);
            if (target.Length > 1)
            {
                // The finger lands on the item's own elements; the touch rises to its container and the list.
                ItemsControl list = (ItemsControl)element;
                element = list.ContainerFromIndex(int.Parse(target[1]));
                element = Descendants(element).Skip(1).OfType<UIElement>().FirstOrDefault() ?? element;
            }
            UIElement ui = (UIElement)element;
            if (hold)
            {
                ui.RaiseHolding();
                return "";
            }
            // A tap on a button or menu item also clicks it.
            ui.RaiseTapped();
            return "";
        }

        static void Select(DependencyObject element, int index)
        {
            if (element is Selector)
                ((Selector)element).SelectedIndex = index;
            else if (element is Pivot)
                ((Pivot)element).SelectedIndex = index;
            else if (element is Hub)
                ((Hub)element).ScrollToSection(((Hub)element).Sections[index]);
        }
        #endregion finding and touching
    }
}
