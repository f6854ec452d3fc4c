// Stands in for the AFXControls library: its templated item list.
using System;
using System.Collections;
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// Stacks one ItemTemplate view per item of ItemsSource (BindingContext = the item); a tap on
    /// an item view raises OnItemTapped with that view and its item.
    /// </summary>
    public class ItemsControl : StackLayout
    {
        DataTemplate itemTemplate;
        IEnumerable itemsSource;

        public event Action<View, object> OnItemTapped;

        public DataTemplate ItemTemplate
        {
            get { return itemTemplate; }
            set { itemTemplate = value; Build(); }
        }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; Build(); }
        }

        void Build()
        {
            Children.Clear();
            if (itemTemplate == null || itemsSource == null)
            {
                return;
            }
            foreach (var item in itemsSource)
            {
                var view = (View)itemTemplate.CreateContent();
                view.BindingContext = item;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => OnItemTapped?.Invoke(view, item);
                view.GestureRecognizers.Add(tap);
                Children.Add(view);
            }
        }
    }
}
