/*
 * Builds a fixed tree of display data for a unit screen. A unit holds three teasel entries, each
 * teasel holds array entries, and each array lists five named machines. All text is constant and
 * set in the constructors, so no data is loaded from outside.
 */
using System;
using System.Collections.Generic;

namespace ObraVan.ViewModels
{
    public class UnitViewModel : ViewModelBase
    {
        string unitName;
        public string UnitName
        {
            get { return unitName; }
            set
            {
                // Stored through the base class SetProperty, unlike the plain auto-properties
                // beside it.
                SetProperty(ref unitName, value);
            }
        }

        public string Header { get; set; }

        public List<TeaselViewModel> Teasels { get; set; }

        public UnitViewModel()
        {
            Header = "Unit Frankfurt";
            Teasels = new List<TeaselViewModel>();
            Teasels.Add(new TeaselViewModel());
            Teasels.Add(new TeaselViewModel());
            Teasels.Add(new TeaselViewModel());
        }
    }

    public class TeaselViewModel
    {
        public List<ArrayInfoViewModel> ArrayInfos { get; set; }

        /// <summary>
        /// Each teasel creates one new array entry, so the three teasels of a unit do not share
        /// arrays with each other.
        /// </summary>
        public TeaselViewModel()
        {
            ArrayInfos = new List<ArrayInfoViewModel>();
            var arrayInfo = new ArrayInfoViewModel();
            // Replaces the Array 1 header set by the ArrayInfoViewModel constructor.
            arrayInfo.Header = "Karde";
            arrayInfo.ArrayName = "Process 3B";
            ArrayInfos.Add(arrayInfo);
            // The same instance is added three times, so the three entries share one object and
            // one machine list, and a change to one shows in all three.
            ArrayInfos.Add(arrayInfo);
            ArrayInfos.Add(arrayInfo);
        }
    }

    public class ArrayInfoViewModel
    {
        public string Header { get; set; }
        public string ArrayName { get; set; }
        public List<MachineInfoViewModel> Machines { get; set; }

        public ArrayInfoViewModel()
        {
            Header = "Array 1";
            Machines = new List<MachineInfoViewModel>();
            // Only Name is set; Header stays null on every machine.
            Machines.Add(new MachineInfoViewModel() { Name = "Rogue Squad" });
            Machines.Add(new MachineInfoViewModel() { Name = "Green Spindle Special" });
            Machines.Add(new MachineInfoViewModel() { Name = "Some other name" });
            Machines.Add(new MachineInfoViewModel() { Name = "Terminator Unit" });
            Machines.Add(new MachineInfoViewModel() { Name = "The last machine" });
        }

    }

    public class MachineInfoViewModel
    {
        public string Header { get; set; }
        public string Name { get; set; }
    }
}
