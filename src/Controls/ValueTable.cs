/*
 * A horizontal strip of production-value cells (actual, target, set and optionally energy) that
 * Build creates from a UnitValues and then animates into view. Update and UpdateValuesOnly write
 * into the row fields that Build assigns, so Build has to run first. Update fades every cell out,
 * rewrites its text and fades it back in. UpdateValuesOnly instead hands each new string to that
 * row's UpdateValueFancy, with staggered starts. Production values are rounded to whole numbers,
 * while energy keeps three decimals and shows "-" when it is zero or below.
 */
using System;
using Xamarin.Forms;
using ObraVan.Services;
using ObraVan.Model;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace ObraVan.Controls
{
    public class ValueTable : StackLayout
    {
    	private ProductionTableRow actualRow;

    	private ProductionTableRow targetRow;

    	private ProductionTableRow setRow;

    	private ProductionTableRow energyRow;

    	/// <summary>
    	/// Length in milliseconds of each cell's slide and fade animation.
    	/// </summary>
    	private const uint fadeDuration = 150;

    	/// <summary>
    	/// Longest wait, in milliseconds, before the next cell's animation starts, so the cells
    	/// animate in an overlapping cascade rather than strictly one after another.
    	/// </summary>
    	private const int waitDuration = 50;

        public UnitValues Values { get; set; }
        public bool IsBuilt { get; private set; }

        public ValueTable()
        {
            Orientation = StackOrientation.Horizontal;
        }

		public void Build(UnitValues val, ProductionTableMode mode = ProductionTableMode.Normal, bool includeEnergy = true)
        {
			this.Values = val;

			var unitColumnWidthRequest = 0;

			if (includeEnergy)
			{
				// Passed to every row as its unit column width, but only when the energy column is
				// shown.
				unitColumnWidthRequest = 44;
			}

			if (mode == ProductionTableMode.Normal)
			{
				actualRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_actual"), LocalizationService.Instance.GetLocalizedString("unit_ap"), "status_1_actual_production.png", ProductionTableMode.Normal, 12, val.ProductionUnit, unitColumnWidthRequest);
				targetRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_target"), LocalizationService.Instance.GetLocalizedString("unit_tp"), "status_2_target_production.png", ProductionTableMode.Normal, 12, val.ProductionUnit, unitColumnWidthRequest);
				setRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_set"), LocalizationService.Instance.GetLocalizedString("unit_sp"), "status_3_set_production.png", ProductionTableMode.Normal, 12, val.ProductionUnit, unitColumnWidthRequest);

				if (includeEnergy)
				{
					energyRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_energy"), LocalizationService.Instance.GetLocalizedString("unit_e") , "status_4_energy_consumption.png", ProductionTableMode.Normal, 12, val.EnergyUnit, unitColumnWidthRequest);
				}
			}
			else
			{
				// Only the font size differs from Normal mode (10 against 12); the mode itself is
				// passed on to each row.
				double fontSize = 10;

				actualRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_actual"), LocalizationService.Instance.GetLocalizedString("unit_ap"), "status_1_actual_production.png", mode, fontSize, val.ProductionUnit, unitColumnWidthRequest);
				targetRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_target"), LocalizationService.Instance.GetLocalizedString("unit_tp"), "status_2_target_production.png", mode, fontSize, val.ProductionUnit, unitColumnWidthRequest);
				setRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_set"), LocalizationService.Instance.GetLocalizedString("unit_sp"), "status_3_set_production.png", mode, fontSize, val.ProductionUnit, unitColumnWidthRequest);

				if (includeEnergy)
				{
					energyRow = new ProductionTableRow(LocalizationService.Instance.GetLocalizedString("unit_energy"), LocalizationService.Instance.GetLocalizedString("unit_e") , "status_4_energy_consumption.png", mode, fontSize, val.EnergyUnit, unitColumnWidthRequest);
				}
			}

			// Whole-number rounding, e.g. 12.6 shows as "13"; the energy row gets its text below,
			// only if it was created.
			this.actualRow.UpdateValue(Math.Round(val.Actual).ToString ());
			this.targetRow.UpdateValue(Math.Round(val.Target).ToString ());
			this.setRow.UpdateValue(Math.Round(val.Set).ToString ());

			var cols = new List<View>
			{
				actualRow,
				targetRow,
				setRow
			};

			if (includeEnergy)
			{
				var energy = Math.Round(val.Energy, 3);
				// Three-decimal rounding, e.g. 1.23456 becomes 1.235; a zero or negative result
				// shows "-".
				var energyValue = energy <= 0 ? "-": energy.ToString();
				this.energyRow.UpdateValue(energyValue);
				cols.Add(energyRow);
			}

			// Clearing first lets Build be called again without stacking old cells; zero opacity
			// hides each new cell until FadeInChildren reveals it.
			this.Children.Clear();
			foreach (var ele in cols)
			{
				this.Children.Add(ele);
				ele.Opacity = 0;
			}

			// Not awaited, so Build returns and sets IsBuilt while the cells are still animating
			// in.
			FadeInChildren();

			IsBuilt = true;
		}

		public async Task UpdateValuesOnly(UnitValues val)
		{
			var rows = new List<ProductionTableRow>();
			var vals = new List<string>();

			rows.Add(this.actualRow);
			vals.Add(Math.Round(val.Actual).ToString());

			rows.Add(this.targetRow);
			vals.Add(Math.Round(val.Target).ToString());

			rows.Add(this.setRow);
			vals.Add(Math.Round(val.Set).ToString());

			// Energy is included only when an energy row exists, which needs an earlier Build with
			// includeEnergy set.
			if (this.energyRow != null)
			{
				rows.Add(this.energyRow); 
				var energy = Math.Round(val.Energy, 3);
				vals.Add(energy <= 0 ? "-" : energy.ToString());
			}

			for (var i=0; i<rows.Count; i++)
			{
				// The 80 ms delay caps how long each row holds up the next, so this method can
				// return before the last row's animation has finished.
				await Task.WhenAny(rows[i].UpdateValueFancy(vals[i]), Task.Delay(80));
			}
		}

		public async Task Update(UnitValues val)
		{
			// Fading out first means the text changes while the cells are invisible.
			await FadeOutChildren();

			this.actualRow.UpdateValue(Math.Round(val.Actual).ToString());
			this.targetRow.UpdateValue(Math.Round(val.Target).ToString());
			this.setRow.UpdateValue(Math.Round(val.Set).ToString());

			if (this.energyRow != null)
			{
				var energy = Math.Round(val.Energy, 3);
				this.energyRow.UpdateValue(energy <= 0 ? "-" : energy.ToString());
			}

			await FadeInChildren();
		}

		private async Task FadeOutChildren()
		{
			for (var i = 0; i < this.Children.Count ; i++)
			{
				// Each cell slides up 20 units while fading out; the loop moves on after 50 ms, or
				// sooner if either animation ends first.
				await Task.WhenAny(this.Children[i].TranslateTo(0, -20, ValueTable.fadeDuration), this.Children[i].FadeTo(0, ValueTable.fadeDuration), Task.Delay(ValueTable.waitDuration));
			}
		}

		private async Task FadeInChildren()
		{
			// Every cell is reset to transparent and 20 units lower, so each one rises into place
			// from the same start.
			foreach (var c in this.Children)
			{
				c.Opacity = 0;
				c.TranslationY = 20;
			}

			// A 250 ms pause comes before the cascade begins, so on Update there is a gap after
			// the fade-out.
			await Task.Delay(250);

			for (var i = 0; i < this.Children.Count; i++)
			{
				await Task.WhenAny(this.Children[i].TranslateTo(0, 0, ValueTable.fadeDuration), this.Children[i].FadeTo(1, ValueTable.fadeDuration), Task.Delay(ValueTable.waitDuration));
			}
		}
    }
}
