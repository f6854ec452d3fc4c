using System;
using ObraVan.Services;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace ObraVan.Controls
{
	/// <summary>
	/// Circular gauge of actual production (AP) against target (TP) and set production (SP): a gray
	/// ring whose full circle is max(SP, AP), a blue arc for AP, a green tick for TP and the AP
	/// value in the centre. SP &lt;= 0 or a NaN input shows error_chart_invalid_data instead.
	/// </summary>
	public class CircleChartControl : ContentView
	{
		public static readonly BindableProperty APProperty = BindableProperty.Create(nameof(AP), typeof(int), typeof(CircleChartControl), 0, propertyChanged: OnValueChanged);
		public static readonly BindableProperty TPProperty = BindableProperty.Create(nameof(TP), typeof(int), typeof(CircleChartControl), 0, propertyChanged: OnValueChanged);
		public static readonly BindableProperty SPProperty = BindableProperty.Create(nameof(SP), typeof(int), typeof(CircleChartControl), 0, propertyChanged: OnValueChanged);
		public static readonly BindableProperty CenterMinFontSizeProperty = BindableProperty.Create(nameof(CenterMinFontSize), typeof(double), typeof(CircleChartControl), 10.0, propertyChanged: OnChartPropertyChanged);
		public static readonly BindableProperty AnimateProperty = BindableProperty.Create(nameof(Animate), typeof(bool), typeof(CircleChartControl), false);
		public static readonly BindableProperty ShowLabelsProperty = BindableProperty.Create(nameof(ShowLabels), typeof(bool), typeof(CircleChartControl), true, propertyChanged: OnChartPropertyChanged);

		// Same values as DarkBlue, Gray and Green in App.xaml.
		static readonly Color arcColor = Color.FromHex("#154281");
		static readonly Color ringColor = Color.FromHex("#DDDDDD");
		static readonly Color targetColor = Color.FromHex("#7AC943");

		const string animationName = "circleChart";
		const uint animationLength = 500;

		readonly Path ring = new Path { Stroke = new SolidColorBrush(ringColor), InputTransparent = true };
		readonly Path apArc = new Path { Stroke = new SolidColorBrush(arcColor), InputTransparent = true };
		readonly Line tpMarker = new Line { Stroke = new SolidColorBrush(targetColor), InputTransparent = true };
		readonly StackLayout centerStack = new StackLayout { Spacing = 0, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
		readonly Label apLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
		readonly Label centerLabel = new Label { HorizontalTextAlignment = TextAlignment.Center, FontAttributes = FontAttributes.Bold };
		readonly Label tpLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
		readonly Label spLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
		readonly Label errorLabel = new Label { HorizontalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, IsVisible = false };

		// Set when InitWithValues or UpdateValues got a value that is no number.
		bool invalidInput;
		// Keeps the animation from redrawing once per property.
		bool suppressRedraw;
		double drawnWidth = -1;
		double drawnHeight = -1;

		public int AP
		{
			get { return (int)GetValue(APProperty); }
			set { SetValue(APProperty, value); }
		}

		public int TP
		{
			get { return (int)GetValue(TPProperty); }
			set { SetValue(TPProperty, value); }
		}

		public int SP
		{
			get { return (int)GetValue(SPProperty); }
			set { SetValue(SPProperty, value); }
		}

		public double CenterMinFontSize
		{
			get { return (double)GetValue(CenterMinFontSizeProperty); }
			set { SetValue(CenterMinFontSizeProperty, value); }
		}

		public bool Animate
		{
			get { return (bool)GetValue(AnimateProperty); }
			set { SetValue(AnimateProperty, value); }
		}

		public bool ShowLabels
		{
			get { return (bool)GetValue(ShowLabelsProperty); }
			set { SetValue(ShowLabelsProperty, value); }
		}

		public CircleChartControl()
		{
			centerStack.Children.Add(apLabel);
			centerStack.Children.Add(centerLabel);
			centerStack.Children.Add(tpLabel);
			centerStack.Children.Add(spLabel);

			var grid = new Grid();
			grid.Children.Add(ring);
			grid.Children.Add(apArc);
			grid.Children.Add(tpMarker);
			grid.Children.Add(centerStack);
			grid.Children.Add(errorLabel);
			Content = grid;
		}

		/// <summary>
		/// Sets the values at once, without animation.
		/// </summary>
		public void InitWithValues(double target, double actual, double set)
		{
			this.AbortAnimation(animationName);

			if (!SetInvalidInput(target, actual, set))
			{
				SetValues((int)Math.Round(target), (int)Math.Round(actual), (int)Math.Round(set));
			}
		}

		/// <summary>
		/// Moves to the new values, animated when Animate is set; the properties end on the rounded
		/// inputs.
		/// </summary>
		public void UpdateValues(double target, double actual, double set)
		{
			this.AbortAnimation(animationName);

			if (SetInvalidInput(target, actual, set))
			{
				return;
			}

			int tp = (int)Math.Round(target);
			int ap = (int)Math.Round(actual);
			int sp = (int)Math.Round(set);

			if (!Animate || sp <= 0)
			{
				SetValues(tp, ap, sp);
				return;
			}

			// From a chart without valid data the arc grows from zero on the new scale.
			bool fromValid = SP > 0;
			double apFrom = fromValid ? AP : 0;
			double tpFrom = fromValid ? TP : 0;
			double spFrom = fromValid ? SP : sp;

			var animation = new Animation(v => SetValues(
				(int)Math.Round(tpFrom + (tp - tpFrom) * v),
				(int)Math.Round(apFrom + (ap - apFrom) * v),
				(int)Math.Round(spFrom + (sp - spFrom) * v)), 0, 1, Easing.CubicOut);

			animation.Commit(this, animationName, 16, animationLength, finished: (v, cancelled) =>
			{
				if (!cancelled)
				{
					SetValues(tp, ap, sp);
				}
			});
		}

		/// <summary>
		/// Records whether a value is no number or out of int range, and redraws when it is.
		/// </summary>
		bool SetInvalidInput(double target, double actual, double set)
		{
			invalidInput = !IsUsable(target) || !IsUsable(actual) || !IsUsable(set);

			if (invalidInput)
			{
				Redraw();
			}

			return invalidInput;
		}

		static bool IsUsable(double value)
		{
			return !double.IsNaN(value) && Math.Abs(value) <= int.MaxValue;
		}

		void SetValues(int tp, int ap, int sp)
		{
			suppressRedraw = true;
			TP = tp;
			AP = ap;
			SP = sp;
			suppressRedraw = false;

			Redraw();
		}

		static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var chart = (CircleChartControl)bindable;

			if (!chart.suppressRedraw)
			{
				// A value set directly replaces an earlier invalid input.
				chart.invalidInput = false;
				chart.Redraw();
			}
		}

		static void OnChartPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((CircleChartControl)bindable).Redraw();
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			// Only a new size redraws, since new geometry makes the shapes ask for a new layout.
			if (width != drawnWidth || height != drawnHeight)
			{
				drawnWidth = width;
				drawnHeight = height;
				Redraw();
			}
		}

		void Redraw()
		{
			bool valid = !invalidInput && SP > 0;

			ring.IsVisible = valid;
			apArc.IsVisible = valid;
			tpMarker.IsVisible = valid;
			centerStack.IsVisible = valid;
			errorLabel.IsVisible = !valid;

			if (!valid)
			{
				errorLabel.Text = LocalizationService.Instance.GetLocalizedString("error_chart_invalid_data");
				errorLabel.FontSize = CenterMinFontSize;
				return;
			}

			double diameter = Math.Min(Width, Height);
			double thickness = Math.Max(3, diameter * 0.07);
			double radius = diameter / 2 - thickness;
			double inner = diameter - 4 * thickness;

			centerLabel.Text = AP.ToString();
			// The number fits the inner circle: about 0.6 em per digit, at least three digits wide.
			double fitSize = inner * 0.75 / (0.6 * Math.Max(3, centerLabel.Text.Length));
			double centerSize = Math.Max(CenterMinFontSize, Math.Min(diameter * 0.22, fitSize));
			centerLabel.FontSize = centerSize;

			apLabel.IsVisible = ShowLabels;
			tpLabel.IsVisible = ShowLabels;
			spLabel.IsVisible = ShowLabels;

			if (ShowLabels)
			{
				double labelSize = Math.Max(8, diameter * 0.066);
				apLabel.Text = LocalizationService.Instance.GetLocalizedString("unit_ap");
				tpLabel.Text = $"{LocalizationService.Instance.GetLocalizedString("unit_tp")} {TP}";
				spLabel.Text = $"{LocalizationService.Instance.GetLocalizedString("unit_sp")} {SP}";
				apLabel.FontSize = labelSize;
				tpLabel.FontSize = labelSize;
				spLabel.FontSize = labelSize;
			}

			// Not laid out yet: the shapes are drawn once the size is known.
			if (radius <= 0)
			{
				ring.IsVisible = false;
				apArc.IsVisible = false;
				tpMarker.IsVisible = false;
				return;
			}

			var center = new Point(Width / 2, Height / 2);
			double full = Math.Max(SP, AP);

			ring.StrokeThickness = thickness;
			ring.Data = new EllipseGeometry(center, radius, radius);

			double apShare = Math.Max(0, AP) / full;
			apArc.IsVisible = apShare > 0;
			apArc.StrokeThickness = thickness;
			apArc.Data = ArcGeometry(center, radius, apShare);

			double tpAngle = Math.Min(Math.Max(0, TP) / full, 1) * 2 * Math.PI;
			var tpInner = PointOnCircle(center, radius - thickness, tpAngle);
			var tpOuter = PointOnCircle(center, radius + thickness, tpAngle);
			tpMarker.StrokeThickness = Math.Max(2, thickness * 0.35);
			tpMarker.X1 = tpInner.X;
			tpMarker.Y1 = tpInner.Y;
			tpMarker.X2 = tpOuter.X;
			tpMarker.Y2 = tpOuter.Y;
		}

		/// <summary>
		/// Clockwise arc from twelve o'clock over the given share of the circle (at most all of it).
		/// </summary>
		static Geometry ArcGeometry(Point center, double radius, double share)
		{
			share = Math.Min(share, 1);
			var size = new Size(radius, radius);
			var figure = new PathFigure { StartPoint = PointOnCircle(center, radius, 0), IsClosed = false, IsFilled = false };

			// An arc cannot end where it starts, so more than half a circle is drawn in two halves.
			if (share > 0.5)
			{
				figure.Segments.Add(new ArcSegment(PointOnCircle(center, radius, Math.PI), size, 0, SweepDirection.Clockwise, false));
			}
			figure.Segments.Add(new ArcSegment(PointOnCircle(center, radius, share * 2 * Math.PI), size, 0, SweepDirection.Clockwise, false));

			var geometry = new PathGeometry();
			geometry.Figures.Add(figure);
			return geometry;
		}

		static Point PointOnCircle(Point center, double radius, double angle)
		{
			return new Point(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
		}
	}
}
