// Stands in for the AFXControls library: its swipe pager.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// Shows the child at SelectedIndex at full size. A swipe left shows the next child, a swipe
    /// right the previous one (within range); SelectedIndex is updated before SelectedIndexChanged
    /// is raised. Setting SelectedIndex in code raises no event.
    /// </summary>
    public class FlipView : ContentView
    {
        readonly ObservableCollection<View> children = new ObservableCollection<View>();
        int selectedIndex;

        public event Action<int> SelectedIndexChanged;

        public FlipView()
        {
            children.CollectionChanged += (sender, e) => SelectedIndex = selectedIndex;
            var swipe = new SwipeGestureRecognizer { Direction = SwipeDirection.Left | SwipeDirection.Right };
            swipe.Swiped += Swipe_Swiped;
            GestureRecognizers.Add(swipe);
        }

        public new IList<View> Children
        {
            get { return children; }
        }

        /// <summary>Kept within the children's range while there are children.</summary>
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = children.Count == 0 ? value : Math.Max(0, Math.Min(value, children.Count - 1));
                Content = selectedIndex >= 0 && selectedIndex < children.Count ? children[selectedIndex] : null;
            }
        }

        void Swipe_Swiped(object sender, SwipedEventArgs e)
        {
            int index = selectedIndex;
            if (e.Direction == SwipeDirection.Left)
            {
                index++;
            }
            else if (e.Direction == SwipeDirection.Right)
            {
                index--;
            }
            if (index < 0 || index >= children.Count || index == selectedIndex)
            {
                return;
            }
            SelectedIndex = index;
            SelectedIndexChanged?.Invoke(index);
        }
    }
}
