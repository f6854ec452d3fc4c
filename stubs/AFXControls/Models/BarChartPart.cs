// Stands in for the AFXControls library: one part of its bar chart.
using System.ComponentModel;
using Xamarin.Forms;

namespace AFXControls.Models
{
    /// <summary>
    /// One segment of a BarChartControl; a change of Value is announced so the chart redraws.
    /// </summary>
    public class BarChartPart : INotifyPropertyChanged
    {
        float value;

        public event PropertyChangedEventHandler PropertyChanged;

        public BarChartPart(Color color, float value)
        {
            Color = color;
            this.value = value;
        }

        public Color Color { get; }

        /// <summary>The segment's share of the bar, relative to the sum of all values.</summary>
        public float Value
        {
            get { return value; }
            set
            {
                if (this.value == value)
                {
                    return;
                }
                this.value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }
}
