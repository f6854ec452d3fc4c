/*
 * Shows one table row of icon, label, optional short label, value and unit, configured through
 * plain properties. The argument constructor applies the settings at once. The parameterless one
 * waits until the row gets a parent, so properties set before then still take effect. The value
 * can be swapped directly or with a fade-and-flip animation.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace ObraVan.Controls
{
    public partial class ProductionTableRow : Grid
    {
        public ProductionTableMode Mode { get; set; }
        public string Label { get; set; }
        public string ShortLabel { get; set; }
        public string Icon { get; set; }
        public string Unit { get; set; } = "kg/h";
        public string Value { get; set; } = "0";
        public double FontSize { get; set; } = 12.0;

        /// <summary>
        /// Added to FontSize for the short label and the value, so a FontSize of 12 gives them 14.
        /// </summary>
        const double largeFontOffset = 2.0;

        public double UnitColumnWidthRequest;

        /// <summary>
        /// Lets Init apply settings only once. After that, only the value reaches the labels,
        /// through UpdateValue.
        /// </summary>
        bool init;

        public ProductionTableRow()
        {
            InitializeComponent();
        }

        public ProductionTableRow(string label, string shortLabel, string icon, ProductionTableMode mode = ProductionTableMode.Normal, double fontSize = 12, string unit = "kg/h", double unitColumnWidthRequest = 0)
        {
            InitializeComponent();

            Mode = mode;
            Label = label;
            ShortLabel = shortLabel;
            Icon = icon;
            FontSize = fontSize;
            Unit = unit;
            UnitColumnWidthRequest = unitColumnWidthRequest;

            Init();
        }

        public void UpdateValue(string newValue)
        {
            Value = newValue;
            lblValue.Text = Value;
        }

        public async Task UpdateValueFancy(string newValue)
        {
            await Task.WhenAll
                (
                    lblValue.FadeTo(0, 150),
                    lblValue.RotateXTo(90, 150)
                );

            // Resets X and starts Y at 90 so the new text turns in from edge-on as it fades back,
            // about 300 ms in all.
            lblValue.RotationX = 0;
            lblValue.RotationY = 90;
            lblValue.Text = newValue;

            await Task.WhenAll
                (
                    lblValue.RotateYTo(0, 150),
                    lblValue.FadeTo(1, 150)
                );
        }

        void Init()
        {
            if (init)
                return;

            if (Mode == ProductionTableMode.Small)
            {
                ColumnSpacing = 2;
                lblShort.IsVisible = false;
                // A zero width collapses the short label's column.
                secondColumn.Width = new GridLength(0);
            }
            else
            {
                ColumnSpacing = 8;
                lblShort.Text = ShortLabel;
                lblShort.FontSize = FontSize + largeFontOffset;
            }
                
            // Zero keeps the unit label's own sizing.
            if (UnitColumnWidthRequest != 0)
                lblUnit.WidthRequest = UnitColumnWidthRequest;

            imgIcon.Source = Icon;
            lblText.Text = Label;
            lblText.FontSize = FontSize;

            lblUnit.Text = Unit;
            lblUnit.FontSize = FontSize;

            lblValue.FontSize = FontSize + largeFontOffset;
            // Pushes the stored Value, "0" unless set earlier, into the label.
            UpdateValue(Value);

            init = true;
        }

        /// <summary>
        /// Covers rows built with the parameterless constructor; for the others, the init flag
        /// makes this call do nothing.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            Init();
        }
    }
}
