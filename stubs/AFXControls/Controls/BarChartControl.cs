// Stands in for the AFXControls library: its bar chart control, drawn with Xamarin.Forms views.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using AFXControls.Models;
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// A horizontal stacked bar inside a border: one segment per part, left to right in collection
    /// order, filled with the part's colour, its width proportional to the part's Value. Redraws
    /// when Parts is replaced, the collection changes or a part's Value changes.
    /// </summary>
    public class BarChartControl : ContentView
    {
        readonly Border border = new Border { Color = Color.Gray };
        readonly Grid segments = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
        readonly List<BarChartPart> watchedParts = new List<BarChartPart>();
        ObservableCollection<BarChartPart> parts;

        public BarChartControl()
        {
            border.Content = segments;
            Content = border;
        }

        public ObservableCollection<BarChartPart> Parts
        {
            get { return parts; }
            set
            {
                if (parts != null)
                {
                    parts.CollectionChanged -= Parts_CollectionChanged;
                }
                parts = value;
                if (parts != null)
                {
                    parts.CollectionChanged += Parts_CollectionChanged;
                }
                Redraw();
            }
        }

        public Color BorderColor
        {
            get { return border.Color; }
            set { border.Color = value; }
        }

        public float BorderThickness
        {
            get { return (float)border.Thickness; }
            set { border.Thickness = value; }
        }

        void Parts_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Redraw();
        }

        void Part_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BarChartPart.Value))
            {
                Redraw();
            }
        }

        void Redraw()
        {
            foreach (var part in watchedParts)
            {
                part.PropertyChanged -= Part_PropertyChanged;
            }
            watchedParts.Clear();
            segments.Children.Clear();
            segments.ColumnDefinitions.Clear();
            if (parts == null)
            {
                return;
            }

            watchedParts.AddRange(parts.Where(p => p != null));
            foreach (var part in watchedParts)
            {
                part.PropertyChanged += Part_PropertyChanged;
            }

            // With nothing to share out, star widths would divide by zero: the bar stays empty.
            if (watchedParts.Sum(p => System.Math.Max(0, p.Value)) <= 0)
            {
                return;
            }
            for (int i = 0; i < watchedParts.Count; i++)
            {
                segments.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(System.Math.Max(0, watchedParts[i].Value), GridUnitType.Star)
                });
                var segment = new BoxView { Color = watchedParts[i].Color, WidthRequest = 0, HeightRequest = 0 };
                Grid.SetColumn(segment, i);
                segments.Children.Add(segment);
            }
        }
    }
}
