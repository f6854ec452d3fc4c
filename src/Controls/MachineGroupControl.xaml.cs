using AFXControls.Controls;
using System;
using System.Threading.Tasks;
using ObraVan.Model;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Controls
{
    public partial class MachineGroupControl : Grid
    {
        /// <summary>
        /// The associate machine group.
        /// </summary>
        public MachineGroup MachineGroup { get; set; }

        /// <summary>
        /// The XAML defaults (empty name, "0" efficiency, empty table) stay in place until Init is
        /// called.
        /// </summary>
        public MachineGroupControl()
        {
            InitializeComponent();
        }
        public MachineGroupControl(MachineGroup mg) : this()
        {
            // Chaining to this() runs InitializeComponent first, so the named spans, table, badge
            // and chart exist before Init writes to them.
            Init(mg);
        }

        /// <summary>
        /// Initializes the control with the specified machine group.
        /// </summary>
        /// <param name="mg">The associated machine group.</param>
        public void Init(MachineGroup mg)
        {
            this.MachineGroup = mg;

            //setup labels
            groupNameSpan.Text = mg.Name;
            efficiencySpan.Text = mg.Efficiency.ToString();

            //setup the table
            tblValue.Build(mg,ProductionTableMode.Small, false);

            //show the missed alerts
            badge.IsVisible = mg.NotificationCount > 0;
            // The text is set even when a zero count hides the badge.
            badge.Text = mg.NotificationCount.ToString();

            //setup N/A if this group does not include t-data
            noDataIcon.IsVisible = !mg.IncludesTData;

            //setup circle chart values
            circleChart.AP = Convert.ToInt32(mg.Actual);
            // Init hands the chart whole numbers through Convert.ToInt32, while Update passes the
            // raw Target, Actual and Set values to UpdateValues.
            circleChart.TP = Convert.ToInt32(mg.Target);
            circleChart.SP = Convert.ToInt32(mg.Set);
        }

        /// <summary>
        /// Updates the specified mg.
        /// </summary>
        /// <param name="mg">The mg.</param>
        public async Task Update(MachineGroup mg)
        {
            //setup the mach group
            this.MachineGroup = mg;

            //update the eff value
            efficiencySpan.Text = mg.Efficiency.ToString();

            //update the table
            await tblValue.UpdateValuesOnly(mg);

            //show the missed alerts
            badge.IsVisible = mg.NotificationCount > 0;
            badge.Text = mg.NotificationCount.ToString();

            //setup N/A if this group does not include t-data
            noDataIcon.IsVisible = !mg.IncludesTData;

            //update circle chart values
            circleChart.UpdateValues(mg.Target, mg.Actual, mg.Set);
        }
    }
}
