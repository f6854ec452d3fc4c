// Stand-in for the phone: the screen and the finger. Prints the visible page as text and turns
// typed input into taps, typing, swipes and the phone's back, sleep, resume and a new start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ObraVan.Example
{
    /// <summary>
    /// The visible page as text; each thing a finger can use is numbered.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// Rebuilt by each Render. Act resolves typed numbers against it (1-based), so numbers
        /// always refer to the screen printed last.
        /// </summary>
        static readonly List<VisualElement> targets = new List<VisualElement>();

        public static string Render()
        {
            // Runs on the main thread, since it reads UI elements and the targets list that Act
            // also uses there.
            return HeadlessPlatform.Run(() =>
            {
                targets.Clear();
                var text = new StringBuilder();
                var page = VisiblePage();
                if (page == null)
                    return "(no page)";
                // Header line, for example "== ContentPage: Login ==". The title part is left out
                // when the title is empty.
                text.AppendLine($"== {page.GetType().Name}{(string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title)} ==");
                foreach (var child in page.LogicalChildren)
                    Walk(child, 0, true, text);
                return text.ToString();
            });
        }

        public static string Act(string input)
        {
            // Runs on the main thread. It returns null on success, or a message to show the
            // person.
            return HeadlessPlatform.Run(() =>
            {
                var app = Application.Current;
                input = (input ?? "").Trim();
                switch (input)
                {
                    case "sleep":
                        app.SendSleep();
                        return null;
                    case "resume":
                        app.SendResume();
                        return null;
                    case "start":
                        // StartApp's Run executes inline here, since this already runs on the main
                        // thread.
                        HeadlessPlatform.StartApp();
                        return null;
                    case "back":
                        // An open flyout is closed first, as the phone's back button does.
                        // Otherwise the back press goes to MainPage.
                        if (app.MainPage is FlyoutPage flyout && flyout.IsPresented)
                            flyout.IsPresented = false;
                        else
                            app.MainPage?.SendBackButtonPressed();
                        return null;
                }
                // "swipe N direction", case-insensitive. The direction word is parsed into
                // SwipeDirection, also ignoring case.
                var swipe = Regex.Match(input, @"^swipe\s+(\d+)\s+(left|right|up|down)$", RegexOptions.IgnoreCase);
                if (swipe.Success)
                    return Swipe(swipe.Groups[1].Value, (SwipeDirection)Enum.Parse(typeof(SwipeDirection), swipe.Groups[2].Value, true));
                // "3" taps element 3, and "3 hello" types "hello" into it. The text group needs at
                // least one whitespace character after the number.
                var act = Regex.Match(input, @"^(\d+)(?:\s(.*))?$");
                if (!act.Success)
                    return "unknown input: " + input;
                var element = Target(act.Groups[1].Value, out string error);
                if (element == null)
                    return error;
                return act.Groups[2].Success ? Type(element, act.Groups[2].Value.Trim()) : Tap(element);
            });
        }

        static Page VisiblePage()
        {
            var app = Application.Current;
            // The top modal page wins over MainPage.
            var page = app?.NavigationProxy.ModalStack.LastOrDefault() ?? app?.MainPage;
            while (true)
            {
                // Descends until it reaches a page that is not a container. A flyout shows its
                // flyout page while presented and its detail otherwise; other containers show
                // their current page.
                if (page is FlyoutPage flyout)
                    page = flyout.IsPresented ? flyout.Flyout : flyout.Detail;
                else if (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                else
                    return page;
            }
        }

        /// <summary>
        /// An invisible element hides its whole subtree. An InputTransparent element is still
        /// printed, but it and all its descendants lose their numbers. Children of a numbered
        /// element are indented one more level. An element with no description prints nothing
        /// unless it is numbered.
        /// </summary>
        static void Walk(Element element, int depth, bool touchable, StringBuilder text)
        {
            var visual = element as VisualElement;
            if (visual != null && !visual.IsVisible)
                return;
            touchable = touchable && !(visual?.InputTransparent ?? false);
            bool numbered = touchable && visual != null && IsTouchable(visual);
            string line = Describe(element);
            if (numbered)
            {
                targets.Add(visual);
                line = $"[{targets.Count}] {line ?? Gestures(visual)}";
            }
            if (line != null)
                text.Append(' ', depth * 2).AppendLine(line);
            int childDepth = numbered ? depth + 1 : depth;
            // For a ListView only the views of ViewCells in its templated items are walked. Other
            // cell types are skipped, and its logical children are not walked.
            if (element is ListView list)
            {
                var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
                for (int i = 0; i < items.Count; i++)
                    if (items[i] is ViewCell cell && cell.View != null)
                        Walk(cell.View, childDepth, touchable, text);
                return;
            }
            foreach (var child in element.LogicalChildren)
                Walk(child, childDepth, touchable, text);
        }

        /// <summary>
        /// Buttons, entries, pickers and switches, plus any View that carries a tap or swipe
        /// recognizer.
        /// </summary>
        static bool IsTouchable(VisualElement element) =>
            element is Button || element is Entry || element is Picker || element is Switch
            || (element is View view && view.GestureRecognizers.Any(g => g is TapGestureRecognizer || g is SwipeGestureRecognizer));

        /// <summary>
        /// Only reached when Describe gave no line. For numbered elements that happens only for
        /// Views with gestures, for example a Frame that has a tap recognizer: "(tap)".
        /// </summary>
        static string Gestures(VisualElement element)
        {
            var gestures = ((View)element).GestureRecognizers;
            return string.Join(" ", new[] { gestures.OfType<TapGestureRecognizer>().Any() ? "(tap)" : null, gestures.OfType<SwipeGestureRecognizer>().Any() ? "(swipe)" : null }.Where(g => g != null));
        }

        static string Describe(Element element)
        {
            switch (element)
            {
                // Span texts are concatenated. Blank text gives null, so the label prints no line
                // unless it is numbered.
                case Label label:
                    string labelText = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    return string.IsNullOrWhiteSpace(labelText) ? null : labelText;
                case Entry entry:
                    // A password shows as one asterisk per character. Empty text shows the
                    // placeholder in parentheses.
                    string entryText = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text;
                    return "entry: " + (string.IsNullOrEmpty(entryText) ? $"({entry.Placeholder})" : entryText);
                case Button button:
                    return "button: " + (button.Text ?? ImageName(button.ImageSource)) + (button.IsEnabled ? "" : " (disabled)");
                case Picker picker:
                    // For example "picker Size: M  (1 S | 2 M | 3 L)", or "-" when nothing is
                    // selected.
                    return $"picker {picker.Title}: {(picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "-")}  ("
                        + string.Join(" | ", picker.Items.Select((item, i) => $"{i + 1} {item}")) + ")";
                case Switch toggle:
                    return "switch: " + (toggle.IsToggled ? "on" : "off");
                case WebView web:
                    if (web.Source is HtmlWebViewSource html)
                        return "web: " + Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html.Html ?? "", "<[^>]*>", " ")), @"\s+", " ").Trim();
                    return web.Source is UrlWebViewSource url ? "web: " + url.Url : null;
                case Image image:
                    return image.Source == null ? null : "image: " + ImageName(image.Source);
                case ActivityIndicator indicator:
                    // The "[busy]" marker is what Program's settle loop waits on.
                    return indicator.IsRunning ? "[busy]" : null;
                default:
                    return null;
            }
        }

        static string ImageName(ImageSource source) => source is FileImageSource file ? file.File : "[image]";

        static VisualElement Target(string number, out string error)
        {
            error = null;
            // The number must lie between 1 and the count from the last render. A target is
            // refused if it, or any ancestor, has IsEnabled false.
            if (int.TryParse(number, out int n) && n >= 1 && n <= targets.Count)
            {
                var element = targets[n - 1];
                for (Element e = element; e != null; e = e.Parent)
                    if (e is VisualElement v && !v.IsEnabled)
                    {
                        error = $"{n} is disabled";
                        return null;
                    }
                return element;
            }
            error = $"no element {number} on the screen";
            return null;
        }

        /// <summary>
        /// A button is clicked and a switch is flipped. Entries and pickers need text. A view with
        /// only swipe recognizers gets a hint. Every tap recognizer on the view fires.
        /// </summary>
        static string Tap(VisualElement element)
        {
            switch (element)
            {
                case Button button:
                    button.SendClicked();
                    return null;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return null;
                case Entry _:
                    return "type into an entry with: N text";
                case Picker _:
                    return "pick with: N item (number or text)";
            }
            var view = (View)element;
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0)
                return "swipe with: swipe N left|right";
            foreach (var tap in taps)
                tap.SendTapped(view);
            return null;
        }

        static string Type(VisualElement element, string text)
        {
            switch (element)
            {
                case Entry entry:
                    entry.Text = text;
                    return null;
                case Picker picker:
                    // A number picks 1-based, so "2" selects index 1. Other text must equal an
                    // item exactly. Anything out of range is refused.
                    int index = int.TryParse(text, out int n) ? n - 1 : picker.Items.IndexOf(text);
                    if (index < 0 || index >= picker.Items.Count)
                        return "no such item: " + text;
                    picker.SelectedIndex = index;
                    return null;
                case Switch toggle:
                    // Accepts on, off, true or false in any case.
                    string state = text.ToLowerInvariant();
                    if (state != "on" && state != "off" && state != "true" && state != "false")
                        return "a switch takes on or off";
                    toggle.IsToggled = state == "on" || state == "true";
                    return null;
                default:
                    return "nothing to type into; tap with: N";
            }
        }

        static string Swipe(string number, SwipeDirection direction)
        {
            var element = Target(number, out string error);
            if (element == null)
                return error;
            // Keeps the recognizers whose Direction flags include the requested direction. A
            // non-View element has none, and every matching recognizer fires.
            var swipes = ((element as View)?.GestureRecognizers.OfType<SwipeGestureRecognizer>() ?? Enumerable.Empty<SwipeGestureRecognizer>())
                .Where(s => (s.Direction & direction) != 0).ToList();
            if (swipes.Count == 0)
                return $"{number} takes no swipe {direction.ToString().ToLowerInvariant()}";
            foreach (var swipe in swipes)
                swipe.SendSwiped((View)element, direction);
            return null;
        }
    }
}
