/*
 * Displays a machine group summary: the group control, a statistics bar and a status label colored
 * by status code, filled at construction and refreshed by Update.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

using AFXControls.Controls;

using ObraVan.Common;
using ObraVan.Model;

namespace ObraVan.Controls
{
	public partial class MachineOverviewControl : Grid
	{
		public MachineGroupDetails Details { get; private set; }

		public MachineOverviewControl()
		{
			InitializeComponent();
		}

		public MachineOverviewControl(MachineGroupDetails details)
			: this()
		{
			Details = details;

			groupControl.Init(details);
			PopulateData(details);
		}

		/// <summary>
		/// Shared by the constructor and Update, so both fill the bar and label the same way.
		/// </summary>
		void PopulateData(MachineGroupDetails details)
		{
			bar.UpdateValues(details.Statistics);
			lblStatus.Text = details.LastStatusString;
			lblStatus.TextColor = ColorHelper.GetColorFromStatusCode(details.LastStatusCode);
		}

		public async Task Update(MachineGroupDetails details)
		{
			// Awaited first, so the bar and label change only after the group control finishes
			// updating.
			await groupControl.Update(details);

			PopulateData(details);
		}
	}
}
