// Stand-in for the phone and its Xamarin.Forms platform, which can't be built here: it starts the
// app, runs what the platform would run on the main thread, keeps the keychain in memory, and shows
// each page as text. Every tappable thing on a page gets a number; Do takes the lines a user types.
using System.Collections.Concurrent;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using NorviBex;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

public class Phone : SynchronizationContext, IPlatformServices
{
    static Phone current;
    BlockingCollection<Action> queue = new BlockingCollection<Action>();
    int operations;
    Thread mainThread;
    List<Action<string>> actions = new List<Action<string>>();
    TextWriter output;
    App app;

    public static Phone Start(TextWriter output)
    {
        var phone = new Phone { output = output };
        Device.PlatformServices = phone;
        if (current == null)
        {
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IPasswordStore, KeyChain>();
            DependencyService.Register<IPlatformSettings, PlatformSettings>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Phone), Page.AlertSignalName, (page, alert) =>
            {
                current.output.WriteLine("alert: " + alert.Title + ": " + alert.Message + " [" + (alert.Accept ?? alert.Cancel) + "]");
                // A real platform shows the alert and waits for a tap; here it is only printed and
                // answered at once, with true whenever the alert has an accept button, so a
                // two-button alert is always accepted.
                alert.Result.TrySetResult(alert.Accept != null);
            });
        }
        current = phone;
        phone.Run(() =>
        {
            phone.app = new App();
            var navigationPage = (NavigationPage)phone.app.MainPage;
            navigationPage.Pushed += (sender, e) => phone.Show(e.Page, navigationPage.Navigation.NavigationStack.Reverse().Skip(1).First());
            navigationPage.Popped += (sender, e) => phone.Show(navigationPage.CurrentPage, e.Page);
            phone.app.ModalPushed += (sender, e) => phone.Show(e.Modal, navigationPage.Navigation.ModalStack.Reverse().Skip(1).FirstOrDefault() ?? navigationPage);
            phone.app.ModalPopped += (sender, e) => phone.Show(navigationPage.Navigation.ModalStack.LastOrDefault() ?? navigationPage, e.Modal);
            phone.Show(navigationPage, null);
        });
        return phone;
    }

    void Show(Page page, Page hidden)
    {
        hidden?.SendDisappearing();
        page.IsPlatformEnabled = true;
        (page as NavigationPage)?.CurrentPage.IsPlatformEnabled = true;
        page.SendAppearing();
    }

    Page TopPage => app.MainPage.Navigation.ModalStack.LastOrDefault() ?? ((NavigationPage)app.MainPage).CurrentPage;

    /// <summary>
    /// Runs action on this thread as the main thread, then the work it leaves queued until none is
    /// left and no async void method of the app is still waiting (for the network, say).
    /// </summary>
    void Run(Action action)
    {
        var previous = Current;
        SetSynchronizationContext(this);
        mainThread = Thread.CurrentThread;
        try
        {
            action();
            // Unlike a real main loop, this one returns: with no operation counted it stops as
            // soon as the queue is empty, and with one counted it waits up to 30 seconds for each
            // next item.
            while (queue.TryTake(out var queued, operations > 0 ? 30000 : 0))
            {
                queued();
            }
        }
        finally
        {
            SetSynchronizationContext(previous);
        }
    }

    /// <summary>
    /// `N` taps N, `N text` types text into entry N, `N K` picks item K of picker N, `back` goes back.
    /// </summary>
    public void Do(string line)
    {
        var words = line.Trim().Split(' ', 2);
        Run(() =>
        {
            if (words[0] == "back")
            {
                var navigation = app.MainPage.Navigation;
                _ = navigation.ModalStack.Any() ? navigation.PopModalAsync() : navigation.PopAsync();
            }
            else if (int.TryParse(words[0], out var number) && number > 0 && number <= actions.Count)
            {
                actions[number - 1](words.Length > 1 ? words[1] : "");
            }
            else
            {
                output.WriteLine("? " + line);
            }
        });
    }

    /// <summary>
    /// The top page as text: title, labels, buttons, entries, pickers, list rows, table cells and a
    /// web view's text and links, each tappable thing numbered.
    /// </summary>
    public string Render()
    {
        actions.Clear();
        var views = new List<Element>();
        Collect((TopPage as ContentPage)?.Content, views);
        var text = new StringBuilder("== " + TopPage.Title + " ==\n");
        foreach (var label in views.OfType<Label>())
        {
            text.AppendLine(label.Text ?? label.FormattedText?.ToString());
        }
        foreach (var button in views.OfType<Button>())
        {
            Add(text, button.Text, _ => button.SendClicked());
        }
        foreach (var entry in views.OfType<Entry>())
        {
            Add(text, entry.Placeholder + ": " + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text), typed => entry.Text = typed);
        }
        foreach (var picker in views.OfType<Picker>())
        {
            Add(text, picker.Title + ": " + (picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex]) + " (" + string.Join(", ", picker.Items.Select((x, i) => (i + 1) + " " + x)) + ")",
                typed => picker.SelectedIndex = int.Parse(typed) - 1);
        }
        foreach (var list in views.OfType<ListView>())
        {
            var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var group = 0; group < rows.Count; group++)
            {
                if (!list.IsGroupingEnabled)
                {
                    var cell = rows[group];
                    Add(text, CellText(cell), _ => list.NotifyRowTapped(rows.IndexOf(cell), cell));
                    continue;
                }
                var groupRows = rows.GetGroup(group);
                text.AppendLine("-- " + CellText(groupRows.HeaderContent) + " --");
                for (var row = 0; row < groupRows.Count; row++)
                {
                    var (groupIndex, rowIndex, cell) = (group, row, groupRows[row]);
                    Add(text, CellText(cell), _ => list.NotifyRowTapped(groupIndex, rowIndex, cell));
                }
            }
        }
        foreach (var table in views.OfType<TableView>())
        {
            foreach (var section in table.Root)
            {
                text.AppendLine("-- " + section.Title + " --");
                foreach (var cell in section.OfType<TextCell>())
                {
                    Add(text, CellText(cell), _ => cell.Command?.Execute(cell.CommandParameter));
                }
            }
        }
        foreach (var webView in views.OfType<WebView>())
        {
            var html = Regex.Replace((webView.Source as HtmlWebViewSource)?.Html ?? "", @"<(head|script)\b.*?</\1>", "", RegexOptions.Singleline);
            text.AppendLine(string.Join("\n", Regex.Split(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "\n")), @"\s*\n\s*").Where(x => x != "")));
            foreach (Match link in Regex.Matches(html, @"<a [^>]*href=""([^""]*)""[^>]*>(.*?)</a>"))
            {
                Add(text, "link: " + link.Groups[2].Value, _ =>
                {
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, webView.Source, link.Groups[1].Value);
                    webView.SendNavigating(navigating);
                    if (!navigating.Cancel)
                    {
                        output.WriteLine("open: " + navigating.Url);
                    }
                });
            }
        }
        return text.ToString();
    }

    void Add(StringBuilder text, string line, Action<string> action)
    {
        actions.Add(action);
        text.AppendLine("[" + actions.Count + "] " + line);
    }

    static string CellText(Cell cell)
    {
        var textCell = cell as TextCell;
        var image = ((cell as ImageCell)?.ImageSource as FileImageSource)?.File;
        return textCell?.Text + (textCell?.Detail != null ? " | " + textCell.Detail : "") + (image != null ? " (" + image + ")" : "");
    }

    static void Collect(Element element, List<Element> views)
    {
        if (element == null || (element is VisualElement visual && !visual.IsVisible))
        {
            return;
        }
        views.Add(element);
        foreach (var child in (element as Layout<View>)?.Children ?? Enumerable.Empty<View>())
        {
            Collect(child, views);
        }
        Collect((element as ContentView)?.Content ?? (element as ScrollView)?.Content, views);
    }

    public override void Post(SendOrPostCallback callback, object state) => queue.Add(() => callback(state));
    public override void OperationStarted() => Interlocked.Increment(ref operations);
    public override void OperationCompleted()
    {
        Interlocked.Decrement(ref operations);
        queue.Add(() => { });
    }

    public bool IsInvokeRequired => Thread.CurrentThread != mainThread;
    /// <summary>
    /// Whatever the host runs on, the app always sees Android in the light theme.
    /// </summary>
    public string RuntimePlatform => Device.Android;
    public OSAppTheme RequestedTheme => OSAppTheme.Light;
    public void BeginInvokeOnMainThread(Action action) => Post(_ => action(), null);
    public Ticker CreateTicker() => new StillTicker();
    public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
    public string GetHash(string input) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));
    public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
    /// <summary>
    /// Every NamedSize is 14 here, where a platform gives each its own size.
    /// </summary>
    public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
    public Color GetNamedColor(string name) => Color.Default;
    /// <summary>
    /// Nothing is measured: every view gets an empty SizeRequest, where a platform measures the
    /// native view.
    /// </summary>
    public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
    public void OpenUriAction(Uri uri) => output.WriteLine("open: " + uri);
    public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("The phone stand-in loads no images.");
    public IIsolatedStorageFile GetUserStoreForApplication() => new ImageCache();
    /// <summary>
    /// Device.StartTimer throws here, where a platform calls the callback after each interval until
    /// it returns false.
    /// </summary>
    public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    public void QuitApplication() => Environment.Exit(0);

    /// <summary>
    /// No screen refreshes here, so animations never step.
    /// </summary>
    class StillTicker : Ticker
    {
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    /// <summary>
    /// Where Xamarin.Forms caches downloaded images: a folder under the temporary folder.
    /// </summary>
    class ImageCache : IIsolatedStorageFile
    {
        string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "norvibex-phone")).FullName;
        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Path.Combine(root, path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(root, path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(root, path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult<DateTimeOffset>(File.GetLastWriteTime(Path.Combine(root, path)));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Path.Combine(root, path), mode, access, share));
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The keychain, kept in memory: nothing outlives the process.
    /// </summary>
    class KeyChain : IPasswordStore
    {
        Dictionary<string, string> passwords = new Dictionary<string, string>();
        public void Save(string userName, string password) => passwords[userName] = password;
        public string GetPassword(string userName) => userName != null && passwords.TryGetValue(userName, out var password) ? password : null;
        public void Delete(string userName) => passwords.Remove(userName);
    }

    /// <summary>
    /// As on Android, the privacy policy shows; a test may turn it off.
    /// </summary>
    public class PlatformSettings : IPlatformSettings
    {
        public bool ShowPrivacyPolicy { get; set; } = true;
    }
}
