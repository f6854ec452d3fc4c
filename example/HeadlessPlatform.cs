// Stand-in for the phone: the OS and the Xamarin.Forms platform (main thread, timers, ticker,
// device info, the renderers' part in alerts, navigation, scrolling and layout).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ObraVan.Example
{
    /// <summary>
    /// Hosts the app without a phone: one main thread, the platform services and the device stand-ins.
    /// </summary>
    public static class HeadlessPlatform
    {
        /// <summary>
        /// The one screen size used throughout: page layout, flyout bounds, device info and the
        /// WebView measure. It is 360 by 640 units at scaling factor 1.
        /// </summary>
        internal static readonly Rectangle PhoneBounds = new Rectangle(0, 0, 360, 640);

        /// <summary>
        /// initLock guards Init. subscriber is the MessagingCenter token under which the alert and
        /// action-sheet handlers are registered.
        /// </summary>
        static readonly object initLock = new object();
        static readonly object subscriber = new object();
        /// <summary>
        /// main stays null until Init runs. Run, Post, IsIdle and the platform services all
        /// dereference it, so Init must be called first.
        /// </summary>
        static MainThread main;
        /// <summary>
        /// hookedApp is the Application whose DescendantAdded event is handled. shownPages holds
        /// the pages that counted as visible after the last AfterWork round, and the next round
        /// diffs against it.
        /// </summary>
        static Application hookedApp;
        static List<Page> shownPages = new List<Page>();

        /// <summary>
        /// JSON file keeping Application.Properties.
        /// </summary>
        public static string PropertiesFile { get; set; } =
            Environment.GetEnvironmentVariable("OBRAVAN_PROPERTIES_FILE") ?? System.IO.Path.Combine(Environment.CurrentDirectory, "obravan.properties.json");

        /// <summary>
        /// Asks a person: prompt and choices in, the chosen text out. Called off the main thread.
        /// </summary>
        public static Func<string, string[], string> Ask { get; set; } = ConsoleQuestions.Ask;

        /// <summary>
        /// What the device stand-ins did, in order.
        /// </summary>
        public static IList<string> Events { get; } = new EventLog();

        /// <summary>
        /// True when nothing is queued. The item being executed has already been taken off the
        /// queue, so this can be true while work is still running.
        /// </summary>
        internal static bool IsIdle => main.IsIdle;

        /// <summary>
        /// Starts the main thread and sets the platform services and device stand-ins; once per process.
        /// </summary>
        public static void Init()
        {
            // The lock makes concurrent callers create only one main thread and register the
            // services only once.
            lock (initLock)
            {
                if (main != null)
                    return;
                main = new MainThread();
                Device.PlatformServices = new PlatformServices();
                Device.Info = new PhoneInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DeviceServices.Register();
                // Alert prompt: the non-empty title and message joined by a newline. Choices:
                // accept and cancel, with nulls dropped. The result is true only when an accept
                // button exists and the answer equals its text. A cancel answer, other typed text,
                // or null (when Ask threw) all give false.
                MessagingCenter.Subscribe<Page, AlertArguments>(subscriber, Page.AlertSignalName, (page, args) =>
                    AskOffMain(string.Join("\n", new[] { args.Title, args.Message }.Where(t => !string.IsNullOrEmpty(t))),
                        new[] { args.Accept, args.Cancel }.Where(c => c != null).ToArray(),
                        answer => args.SetResult(args.Accept != null && answer == args.Accept)));
                // Action-sheet choices are the buttons, then destruction, then cancel, with nulls
                // dropped. The answer text is passed on as it is, including free text or null.
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(subscriber, Page.ActionSheetSignalName, (page, args) =>
                    AskOffMain(args.Title, (args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Destruction, args.Cancel }).Where(c => c != null).ToArray(),
                        answer => args.SetResult(answer)));
            }
        }

        /// <summary>
        /// A new start of the app on the main thread, as the phone does when the app is opened.
        /// </summary>
        public static App StartApp()
        {
            // The App is created on the main thread. Hook runs before SendStart so that elements
            // added during start are attached as they appear.
            return Run(() =>
            {
                var app = new App();
                Hook(app);
                app.SendStart();
                return app;
            });
        }

        /// <summary>
        /// Runs on the main thread and waits; its exception is thrown here.
        /// </summary>
        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        /// <summary>
        /// On the main thread itself, func runs inline, because posting and then waiting would
        /// block that thread on its own queue. From any other thread the caller blocks until the
        /// item and the AfterWork that follows it have run. done is signalled after AfterWork, so
        /// the result already reflects layout and Appearing events.
        /// </summary>
        public static T Run<T>(Func<T> func)
        {
            if (main.IsCurrent)
                return func();
            T result = default(T);
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                main.Post(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                }, () => done.Set());
                // The wait has no timeout, so a func that never returns blocks the caller for
                // good.
                done.Wait();
            }
            // ExceptionDispatchInfo rethrows the exception captured on the main thread with its
            // original stack trace.
            error?.Throw();
            return result;
        }

        /// <summary>
        /// Checks the condition on the main thread, letting queued work and timers run in between,
        /// until it holds (true) or the time is up (false). A condition that throws does not hold.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            // The condition runs through Run, so it sees main-thread state after AfterWork. An
            // exception counts as false, and polling continues.
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                if (Run(() => { try { return condition(); } catch (Exception) { return false; } }))
                    return true;
                if (DateTime.UtcNow >= end)
                    return false;
                // On the main thread nothing else would drain the queue, so this runs at most one
                // queued item itself, waiting up to 10 ms for one. From another thread, sleeping
                // leaves the main thread free to work.
                if (main.IsCurrent)
                    main.RunPending(10);
                else
                    Thread.Sleep(10);
            }
        }

        internal static void Log(string text)
        {
            // Events is an EventLog that locks, so timer, worker and main threads can all log
            // here.
            Events.Add(text);
            Console.WriteLine("  > " + text);
        }

        /// <summary>
        /// Queued with no done callback. AfterWork still runs after the action.
        /// </summary>
        internal static void Post(Action action) => main.Post(action, null);

        /// <summary>
        /// Asks through Ask on a worker thread and hands the answer back on the main thread.
        /// </summary>
        internal static void AskOffMain(string prompt, string[] choices, Action<string> answered)
        {
            // Ask may block until a person answers, so it runs on a worker and the main thread
            // keeps processing. If Ask throws, the error is logged and a null answer is still
            // delivered, so the waiting caller always gets a callback.
            Task.Run(() =>
            {
                string answer = null;
                try { answer = Ask(prompt, choices); }
                catch (Exception e) { Log("error: " + e.GetType().Name + ": " + e.Message); }
                Post(() => answered(answer));
            });
        }

        /// <summary>
        /// After each piece of main-thread work: what the renderers would do (platform enabled,
        /// scroll requests, layout at phone size, Appearing and Disappearing).
        /// </summary>
        internal static void AfterWork()
        {
            var app = Application.Current;
            if (app == null)
                return;
            // Application.Current changes when StartApp creates a new App, so the new one is
            // hooked here.
            if (app != hookedApp)
                Hook(app);
            // Appearing and Disappearing handlers may change the pages, for example by pushing a
            // page or replacing MainPage, so the visible set is recomputed until it stops
            // changing. Changes caused by the tenth round's events wait for the next piece of
            // work.
            for (int round = 0; round < 10; round++)
            {
                var pages = new List<Page>();
                Showing(app.MainPage, pages);
                // Besides MainPage and its inner pages, only the top modal page and its inner
                // pages count as shown.
                if (app.NavigationProxy.ModalStack.Count > 0)
                    Showing(app.NavigationProxy.ModalStack.Last(), pages);
                // Pages that left get Disappearing in reverse listing order, so inner pages go
                // before their containers; new pages get Appearing in listing order. For example,
                // pushing B onto a NavigationPage showing A gives gone=[A], come=[B].
                var gone = shownPages.Except(pages).Reverse().ToList();
                var come = pages.Except(shownPages).ToList();
                shownPages = pages;
                foreach (var page in come)
                {
                    // New pages are attached, and their flyout bounds set, before the layout below
                    // runs.
                    Attach(page);
                    if (page is IFlyoutPageController flyout)
                        flyout.FlyoutBounds = flyout.DetailBounds = PhoneBounds;
                }
                // Only the two roots are laid out at phone size, and they are skipped when their
                // bounds already match. Layout of the roots reaches the pages inside them.
                foreach (var page in new[] { app.MainPage, app.NavigationProxy.ModalStack.LastOrDefault() })
                    if (page != null && page.Bounds != PhoneBounds)
                        page.Layout(PhoneBounds);
                // When nothing changed, no events are sent, so a page gets Appearing only once per
                // showing.
                if (gone.Count == 0 && come.Count == 0)
                    return;
                foreach (var page in gone)
                    page.SendDisappearing();
                foreach (var page in come)
                    page.SendAppearing();
            }
        }

        /// <summary>
        /// Lists containers before their contents. A FlyoutPage contributes both its flyout and its
        /// detail whatever IsPresented is. Other containers contribute only their current page.
        /// </summary>
        static void Showing(Page page, List<Page> pages)
        {
            if (page == null)
                return;
            pages.Add(page);
            if (page is FlyoutPage flyout)
            {
                Showing(flyout.Flyout, pages);
                Showing(flyout.Detail, pages);
            }
            else if (page is IPageContainer<Page> container)
                Showing(container.CurrentPage, pages);
        }

        /// <summary>
        /// Detaches the previous app so that only one app's additions are handled. Attach(app) then
        /// covers the elements that existed before the hook.
        /// </summary>
        static void Hook(Application app)
        {
            if (hookedApp != null)
                hookedApp.DescendantAdded -= OnDescendantAdded;
            hookedApp = app;
            app.DescendantAdded += OnDescendantAdded;
            Attach(app);
        }

        static void OnDescendantAdded(object sender, ElementEventArgs e) => Attach(e.Element);

        /// <summary>
        /// Setting IsPlatformEnabled lets measurement and layout run for the element, and
        /// measurement asks GetNativeSize. Removing the handler before adding it keeps one handler
        /// per ScrollView even when the same view is attached again. The recursion covers the whole
        /// logical subtree.
        /// </summary>
        static void Attach(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            if (element is ScrollView scroll)
            {
                scroll.ScrollToRequested -= OnScrollToRequested;
                scroll.ScrollToRequested += OnScrollToRequested;
            }
            foreach (var child in element.LogicalChildren)
                Attach(child);
        }

        /// <summary>
        /// Scrolls at once, with no animation. A target element is resolved to its scroll position
        /// for the requested ScrollToPosition; otherwise the raw coordinates are used. The scroll
        /// is then reported as finished straight away.
        /// </summary>
        static void OnScrollToRequested(object sender, ScrollToRequestedEventArgs e)
        {
            var scroll = (ScrollView)sender;
            var point = e.Element is VisualElement target
                ? scroll.GetScrollPositionForElement(target, e.Position)
                : new Point(e.ScrollX, e.ScrollY);
            scroll.SetScrolledPosition(point.X, point.Y);
            scroll.SendScrollFinished();
        }

        /// <summary>
        /// The main thread: a work queue with a SynchronizationContext, so awaits come back to it.
        /// </summary>
        sealed class MainThread : SynchronizationContext
        {
            /// <summary>
            /// Each item is the work plus an optional done callback, which runs after AfterWork.
            /// </summary>
            readonly BlockingCollection<(Action work, Action done)> queue = new BlockingCollection<(Action, Action)>();
            readonly Thread thread;

            public MainThread()
            {
                // A background thread, so it does not keep the process alive after Main returns.
                thread = new Thread(Loop) { IsBackground = true, Name = "main" };
                thread.Start();
            }

            public bool IsCurrent => Thread.CurrentThread == thread;

            public bool IsIdle => queue.Count == 0;

            public void Post(Action work, Action done) => queue.Add((work, done));

            /// <summary>
            /// Async continuations captured on this context come back through here to the main
            /// thread, with no done callback.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state) => Post(() => d(state), null);

            /// <summary>
            /// Send goes through Run: inline on the main thread, otherwise it blocks until done.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));

            /// <summary>
            /// Returning this means every copy of the context posts to the same queue.
            /// </summary>
            public override SynchronizationContext CreateCopy() => this;

            /// <summary>
            /// Used by WaitUntil on the main thread. The item runs nested inside the work currently
            /// executing, followed by its own AfterWork.
            /// </summary>
            public void RunPending(int waitMs)
            {
                if (queue.TryTake(out var item, waitMs))
                    Execute(item);
            }

            void Loop()
            {
                // Setting the context on this thread lets awaits in app code started here resume
                // on it.
                SetSynchronizationContext(this);
                foreach (var item in queue.GetConsumingEnumerable())
                    Execute(item);
            }

            /// <summary>
            /// AfterWork runs after every item, even when the work threw. done comes last, so a
            /// waiting Run caller sees the finished layout. Wrapping each step in Try keeps an
            /// exception from ending the loop.
            /// </summary>
            static void Execute((Action work, Action done) item)
            {
                Try(item.work);
                Try(AfterWork);
                item.done?.Invoke();
            }

            static void Try(Action action)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // The short form goes to Events as "error: Type: message"; the full exception
                    // with its stack goes to standard error.
                    Log("error: " + e.GetType().Name + ": " + e.Message);
                    Console.Error.WriteLine(e);
                }
            }
        }

        /// <summary>
        /// The app's own storage (UriImageSource keeps its cache there): a folder under the temp folder.
        /// </summary>
        sealed class FolderStore : IIsolatedStorageFile
        {
            static readonly string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obravan-store");

            static string Full(string path) => System.IO.Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path)
            {
                System.IO.Directory.CreateDirectory(Full(path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(System.IO.Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(System.IO.File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) =>
                Task.FromResult(new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(Full(path))));

            public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access) =>
                OpenFileAsync(path, mode, access, System.IO.FileShare.Read);

            /// <summary>
            /// The stream is opened synchronously; the returned task has already completed.
            /// </summary>
            public Task<System.IO.Stream> OpenFileAsync(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share) =>
                Task.FromResult<System.IO.Stream>(new System.IO.FileStream(Full(path), mode, access, share));
        }

        sealed class PlatformServices : IPlatformServices
        {
            /// <summary>
            /// Holds every pending timer so it stays referenced while waiting. A timer is removed
            /// and disposed when its callback returns false.
            /// </summary>
            static readonly HashSet<Timer> timers = new HashSet<Timer>();
            static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();

            /// <summary>
            /// False only on the main thread.
            /// </summary>
            public bool IsInvokeRequired => !main.IsCurrent;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Reporting Android makes platform-dependent values in the app resolve to their
            /// Android variants.
            /// </summary>
            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => main.Post(action, null);

            public Ticker CreateTicker() => new HeadlessTicker();

            /// <summary>
            /// The assemblies Xamarin.Forms scans for its attributes: Xamarin.Forms itself, the
            /// app, the controls library and this host.
            /// </summary>
            public System.Reflection.Assembly[] GetAssemblies() => new[]
            {
                typeof(Application).Assembly, typeof(App).Assembly,
                typeof(AFXControls.DependencyInterfaces.IPicturePicker).Assembly, typeof(HeadlessPlatform).Assembly
            };

            public string GetHash(string input) => GetMD5Hash(input);

            /// <summary>
            /// Lowercase hex of the MD5 of the input's UTF-8 bytes. GetHash uses the same value.
            /// </summary>
            public string GetMD5Hash(string input) =>
                Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

            /// <summary>
            /// Indexed by the enum value. The result does not depend on the element type or on
            /// useOldSizes.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                new double[] { 14, 10, 14, 17, 22, 16, 96, 24, 16, 12 }[(int)size];

            public Color GetNamedColor(string name) => Color.Default;

            public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri);

            /// <summary>
            /// Each call returns a new FolderStore, and all of them share the same root folder.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStore();

            public void OpenUriAction(Uri uri) => Log("open: " + uri);

            /// <summary>
            /// A one-shot timer that is re-armed after each call. The callback runs on the main
            /// thread, and the next interval starts only after it returns true, so calls never
            /// overlap. timer is assigned before Change starts it, so the closure always sees it.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => main.Post(() =>
                {
                    if (callback())
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (timers) { timers.Remove(timer); timer.Dispose(); }
                }, null));
                lock (timers) { timers.Add(timer); }
                timer.Change(interval, Timeout.InfiniteTimeSpan);
            }

            public void QuitApplication() => Log("quit");

            /// <summary>
            /// Plausible sizes from the text length, as a renderer would measure them.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                switch (view)
                {
                    // A Label is measured by its formatted text when it has one, otherwise by its
                    // Text.
                    case Label label: return TextSize(label.FormattedText?.ToString() ?? label.Text, label.FontSize, 0, 0, widthConstraint);
                    case Button button: return TextSize(button.Text, button.FontSize, 32, 48, widthConstraint);
                    case Entry _: case Picker _: return new SizeRequest(new Size(200, 44));
                    case Switch _: return new SizeRequest(new Size(51, 31));
                    case WebView _: return new SizeRequest(new Size(PhoneBounds.Width, 300));
                    default: return new SizeRequest(new Size(40, 40));
                }
            }

            /// <summary>
            /// Estimated width is length × fontSize × 0.55 + padding. For example, 20 characters at
            /// size 14 is 154; with a constraint of 100 that gives ceil(1.54) = 2 lines, width 100
            /// and height 2 × ceil(18.2) = 38. For the Button "OK" at 14: width 47.4, height
            /// max(19, 48) = 48. An infinite or zero constraint gives one line.
            /// </summary>
            static SizeRequest TextSize(string text, double fontSize, double padding, double minHeight, double widthConstraint)
            {
                double width = (text?.Length ?? 0) * fontSize * 0.55 + padding;
                int lines = widthConstraint > 0 && width > widthConstraint ? (int)Math.Ceiling(width / widthConstraint) : 1;
                return new SizeRequest(new Size(Math.Min(width, widthConstraint > 0 ? widthConstraint : width), Math.Max(lines * Math.Ceiling(fontSize * 1.3), minHeight)));
            }
        }

        /// <summary>
        /// Animations finish at the next frame: each frame counts as a whole second.
        /// </summary>
        sealed class HeadlessTicker : Ticker
        {
            Timer timer;

            /// <summary>
            /// At most one timer runs until DisableTimer. Each 16 ms tick posts SendSignals to the
            /// main thread, so animation steps run there.
            /// </summary>
            protected override void EnableTimer()
            {
                if (timer == null)
                    timer = new Timer(_ => Post(() => SendSignals(1000)), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                timer?.Dispose();
                timer = null;
            }
        }

        sealed class PhoneInfo : DeviceInfo
        {
            public override Size PixelScreenSize => PhoneBounds.Size;

            public override Size ScaledScreenSize => PhoneBounds.Size;

            public override double ScalingFactor => 1;
        }

        /// <summary>
        /// A list that may be written and read from any thread; enumeration sees a copy.
        /// </summary>
        sealed class EventLog : IList<string>
        {
            /// <summary>
            /// Every member locks on this list, so all reads and writes are serialized.
            /// </summary>
            readonly List<string> items = new List<string>();

            public string this[int index]
            {
                get { lock (items) return items[index]; }
                set { lock (items) items[index] = value; }
            }

            public int Count { get { lock (items) return items.Count; } }

            public bool IsReadOnly => false;

            public void Add(string item) { lock (items) items.Add(item); }

            public void Clear() { lock (items) items.Clear(); }

            public bool Contains(string item) { lock (items) return items.Contains(item); }

            public void CopyTo(string[] array, int arrayIndex) { lock (items) items.CopyTo(array, arrayIndex); }

            /// <summary>
            /// Enumerates a snapshot, so adding from another thread during enumeration does not
            /// throw.
            /// </summary>
            public IEnumerator<string> GetEnumerator() { lock (items) return items.ToList().GetEnumerator(); }

            public int IndexOf(string item) { lock (items) return items.IndexOf(item); }

            public void Insert(int index, string item) { lock (items) items.Insert(index, item); }

            public bool Remove(string item) { lock (items) return items.Remove(item); }

            public void RemoveAt(int index) { lock (items) items.RemoveAt(index); }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
