/*
 * Sets the five bars of a status bar chart from a list of status percentages. Each status code
 * maps to a fixed bar position, and CreateDefaultCollection adds the bars in that same order, so
 * the map and the collection must stay aligned. UpdateValues creates the default bars when the
 * chart has none, writes each percentage it finds and sets every bar left unmentioned to zero.
 */
using AFXControls.Controls;
using AFXControls.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ObraVan.Model;
using Xamarin.Forms;

namespace ObraVan.Common
{
    public static class BarChartExtensions
    {
        public static readonly Dictionary<string, int> PartIndexMap = new Dictionary<string, int>()
        {
            { "A", 0 },
            { "E", 1 },
            { "O", 2 },
            { "S", 3 },
            { "D", 4 }
        };
        public static void CreateDefaultCollection(this BarChartControl chart)
        {
            var list = new ObservableCollection<BarChartPart>();
            list.Add(new BarChartPart(ColorHelper.GetBarColorFromStatusCode("A"), 0));
            list.Add(new BarChartPart(ColorHelper.GetBarColorFromStatusCode("E"), 0));
            list.Add(new BarChartPart(ColorHelper.GetBarColorFromStatusCode("O"), 0));
            list.Add(new BarChartPart(ColorHelper.GetBarColorFromStatusCode("S"), 0));
            list.Add(new BarChartPart(ColorHelper.GetBarColorFromStatusCode("D"), 0));
            chart.Parts = list;
        }
        public static void UpdateValues(this BarChartControl chart, List<StatusEntry> states)
        {
            if (chart == null)
            {
                return;
            }

            if (chart.Parts == null || chart.Parts.Count == 0)
            {
                chart.CreateDefaultCollection();
            }

            // This list starts with all five positions and loses each one that receives a value.
            // For entries A 40 and O 60, bars 0 and 2 get 40 and 60, and positions 1, 3 and 4 are
            // left to be zeroed.
            var removedParts = Enumerable.Range(0, 5).ToList();
            foreach (var entry in states)
            {
                try
                {
                    // An unknown status code throws here and its entry is skipped. A repeated code
                    // overwrites the earlier value.
                    int index = PartIndexMap[entry.StatusCode];
                    chart.Parts[index].Value = (float)entry.Percentage;
                    removedParts.Remove(index);
                }
                catch { }
            }
            foreach (var index in removedParts)
            {
                chart.Parts[index].Value = 0;
            }
        }
    }
}
