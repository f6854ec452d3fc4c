/*
 * Breadcrumb navigation bar that shows a home icon followed by caret and label pairs for pushed
 * views inside a horizontal scroll view. PushView appends a crumb and makes it active, a tap on an
 * earlier label removes every crumb after it, and Home_Tapped or SetHome empty the trail. Every
 * view switch ends in RaiseViewChanged, which fires OnViewChanged and spaces those events at least
 * 500 ms apart. PushView and Home_Tapped first await StartViewTransaction, which uses a semaphore
 * and a 1000 ms blocker task so that each transaction starts at least one second after the
 * previous one. The six style keys read in the constructor must exist in the control's resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using System.Threading.Tasks;
using ObraVan.Views;
namespace ObraVan.Controls
{
    public partial class NavigationBar : ContentView
    {
        /// <summary>
        /// One crumb: the view to raise when it is chosen, its label, and the caret drawn before
        /// it. The first crumb's caret is never added, because imgHomeCaret takes its place.
        /// </summary>
        private class StackItem
        {
            public Image caret;
            public Label label;
            public View view;
            public StackItem(string text, View view)
            {
                this.view = view;
                caret = new Image();
                label = new Label();
                label.Text = text;
            }
            public void SetStyle(Style caretStyle, Style textStyle)
            {
                caret.Style = caretStyle;
                label.Style = textStyle;
            }
        }

        private Style activeLabelStyle;
        private Style inActiveLabelStyle;
        private Style activeCaretStyle;
        private Style inactiveCaretStyle;
        private Style activeHomeStyle;
        private Style inactiveHomeStyle;
        /// <summary>
        /// Oldest crumb after home is at index 0, and the last entry is the current view.
        /// </summary>
        private List<StackItem> stack = new List<StackItem>();
        /// <summary>
        /// A single recognizer instance is attached to every pushed label, so Tappy_Tapped finds
        /// the tapped crumb by comparing the sender label.
        /// </summary>
        private TapGestureRecognizer tappy = new TapGestureRecognizer();
        private TapGestureRecognizer homeTap = new TapGestureRecognizer();
        private StackItem homeItem ;
        /// <summary>
        /// When set, RaiseViewChanged drops any call made while an earlier call is still waiting.
        /// </summary>
        private bool isViewChangeBusy = false;
        private Task viewChangeTask;
        private Task viewChangeBlocker;
        private Semaphore sem = new Semaphore(1, 1);
        public int StackCount
        {
            get{return this.stack.Count;}
        }
        /// <summary>
        /// Each Resources cast needs its key in this control's XAML resources.
        /// </summary>
        public NavigationBar()
        {
            InitializeComponent();
            tappy.Tapped += Tappy_Tapped;
            activeCaretStyle = (Style)Resources["CaretActive"];
            inactiveCaretStyle = (Style)Resources["CaretInactive"];
            activeLabelStyle = (Style)Resources["NavigationLabelActive"];
            inActiveLabelStyle = (Style)Resources["NavigationLabelInactive"];
            activeHomeStyle = (Style)Resources["HomeActive"];
            inactiveHomeStyle = (Style)Resources["HomeInactive"];
            homeTap.Tapped += Home_Tapped;
            imgHomeGrid.GestureRecognizers.Add(homeTap);
            // Whenever the crumb row is laid out again, for example after a push, it is scrolled
            // so that the newest crumb stays visible.
            navigationScrollView.LayoutChanged+=NavigationScrollView_LayoutChanged;
        }
        ~NavigationBar()
        {
            this.navigationScrollView.LayoutChanged -= NavigationScrollView_LayoutChanged;
        }
        void NavigationScrollView_LayoutChanged(object sender,EventArgs e)
        {
            this.ScrollToEnd();
        }
        /// <summary>
        /// Does nothing until SetHome has stored a home item.
        /// </summary>
        private async void Home_Tapped(object sender, EventArgs e)
        {
            if (homeItem == null)
            {
                return;
            }
            await StartViewTransaction();
            ClearStack();
            imgHome.Style = activeHomeStyle;
            imgHomeCaret.IsVisible = false;
            RaiseViewChanged(homeItem.view);
        }
        /// <summary>
        /// Returns false only when nothing has been pushed. With stack [A, B, C] it acts as a tap
        /// on B, which removes C. With one crumb it goes home. It still returns true if the tap
        /// handler ignores the tap because the page is busy.
        /// </summary>
        public bool PopStack()
        {
            if (stack == null)
            {
                return false;
            }
            if (stack.Count == 0)
            {
                return false;
            }
            StackItem backItem = homeItem;
            if (stack.Count > 1)
            {
                backItem = stack[stack.Count - 2];
                Tappy_Tapped(backItem.label, EventArgs.Empty);
            }
            else
            {
                Home_Tapped(homeItem.label, EventArgs.Empty);
            }
            return true;
        }
        private void ClearStack()
        {
            for (int i = 0; i < stack.Count; i++)
            {
                RemoveFromNavStack(stack[i]);
            }
            stack.Clear();
            // Going backwards keeps each remaining index valid while children are removed.
            for (int i = navStack.Children.Count - 1; i >=0; i--)
            {
                this.navStack.Children.RemoveAt(i);
            }
        }
        /// <summary>
        /// The "home" label text is never shown, because the home item's label is not added to
        /// navStack.
        /// </summary>
        public void SetHome(View view)
        {
            ClearStack();
            this.homeItem = new StackItem("home", view);
            imgHome.Style = activeHomeStyle;
            imgHomeCaret.IsVisible = false;
            RaiseViewChanged(view);
        }
        /// <summary>
        /// First push: stack is [A], navStack holds A.label, and imgHomeCaret is active. Second
        /// push: navStack holds A.label, B.caret and B.label, and imgHomeCaret turns inactive.
        /// </summary>
        public async void PushView(View view,string header)
        {
            await StartViewTransaction();
            if (imgHome.Style == activeHomeStyle)
            {
                imgHome.Style = inactiveHomeStyle;
                imgHomeCaret.IsVisible = true;
            }
            foreach (StackItem item in stack)
            {
                item.SetStyle(inactiveCaretStyle, inActiveLabelStyle);
            }
            StackItem i = new StackItem(header, view);
            i.label.GestureRecognizers.Add(tappy);
            i.SetStyle(activeCaretStyle, activeLabelStyle);
            stack.Add(i);
            if (stack.Count > 1)
            {
                navStack.Children.Add(i.caret);
                imgHomeCaret.Style = inactiveCaretStyle;
            }
            else
            {
                imgHomeCaret.Style = activeCaretStyle;
            }
            navStack.Children.Add(i.label);
            RaiseViewChanged(view);
        }
        private async void ScrollToEnd()
        {
            // With content 500 wide in a 320 wide viewport, this scrolls to 180. When the content
            // is narrower than the viewport, the point is clamped to 0.
            double scrollPoint = navigationScrollView.ContentSize.Width - navigationScrollView.Width;
            await navigationScrollView.ScrollToAsync(scrollPoint<0?0:scrollPoint, 0, true);
            await navigationScrollView.ScrollToAsync(scrollPoint<0?0:scrollPoint, 0, false);
        }
        private void Tappy_Tapped(object sender, EventArgs e)
        {
            // Taps are ignored while the current DataPage reports that navigation is busy.
            RootPage rootPage = App.Current.MainPage as RootPage;
            if (rootPage != null)
            {
                NavigationPage detailPage = rootPage.Detail as NavigationPage;
                if (detailPage != null)
                {
                    DataPage page = detailPage.CurrentPage as DataPage;
                    if (page != null && page.IsNavigationBusy)
                    {
                        return;
                    }
                }
            }
            Label label = sender as Label;
            if (label == null)
            {
                return;
            }
            // Stopping before the last index means a tap on the current crumb does nothing.
            for (int i = 0; i < stack.Count - 1; i++)
            {
                if (stack[i].label == label)
                {
                    // Removes from the end so that the indexes at or below i do not move.
                    for (int ii = stack.Count - 1; ii > i; ii--)
                    {
                        RemoveFromNavStack(stack[ii]);
                    }
                    // Going back to the first crumb makes the home caret active again.
                    if (i == 0)
                    {
                        imgHomeCaret.Style = activeCaretStyle;
                    }
                    ScrollToEnd();
                    StackItem item = stack[i];
                    item.SetStyle(activeCaretStyle, activeLabelStyle);
                    RaiseViewChanged(item.view);
                    return;
                }
            }
        }
        /// <summary>
        /// The first crumb's caret was never added, so removing it from Children simply finds
        /// nothing.
        /// </summary>
        private void RemoveFromNavStack(StackItem item)
        {
            item.label.GestureRecognizers.Remove(tappy);
            navStack.Children.Remove(item.caret);
            navStack.Children.Remove(item.label);
            stack.Remove(item);
        }
        public event Action<View> OnViewChanged;
        /// <summary>
        /// Renames only the current crumb. With an empty stack, nothing happens.
        /// </summary>
        public void ChangeCurrentViewNavigationLabel(string newLabel)
        {
            StackItem item = stack.LastOrDefault();
            if (item != null)
            {
                item.label.Text = newLabel;
            }
        }
        /// <summary>
        /// The first call fires at once. A second call 100 ms later waits about 400 ms for the
        /// earlier delay to finish, then fires. A third call made during that wait is dropped, and
        /// its view is never raised.
        /// </summary>
        public async void RaiseViewChanged(View view)
        {
            if (!isViewChangeBusy)
            {
                isViewChangeBusy = true;
                if (viewChangeTask != null)
                {
                    await viewChangeTask;
                }
                if (OnViewChanged != null)
                {
                    OnViewChanged(view);
                }
                viewChangeTask = Task.Delay(500);
                isViewChangeBusy = false;
            }
        }
        public async Task StartViewTransaction()
        {
            // Task.Run keeps the blocking WaitOne on a pool thread instead of the UI thread.
            await Task.Run(async () =>
            {
                try
                {
                    // Waits until the previous transaction has released the semaphore, which it
                    // does once that transaction's own wait below is over.
                    sem.WaitOne();
                    if (viewChangeBlocker != null)
                    {
                        await viewChangeBlocker;
                    }
                    // The semaphore is released only after this new blocker is set. A transaction
                    // at t=0 returns at once, and one requested at t=200 returns at about t=1000.
                    viewChangeBlocker = Task.Delay(1000);
                    sem.Release();
                }
                catch
                {
                    // Any exception replaces the semaphore with a fresh one and ends the wait
                    // without a new blocker.
                    sem = new Semaphore(1, 1);
                    return;
                }

            });
        }
    }
}
