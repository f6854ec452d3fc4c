/*
 * Checks how UpdateValues fills a bar chart's five parts from status entries. Each entry's code
 * picks its part through PartIndexMap in the order A, E, O, S, D. Unknown and null codes are
 * skipped, and codes that are not given become zero. The test runs on the headless main thread
 * after an App is built.
 */
using System.Collections.Generic;
using System.Linq;
using AFXControls.Controls;
using ObraVan.Common;
using ObraVan.Example;
using ObraVan.Model;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The bar chart rule: five parts in PartIndexMap order, one value per status code.
    /// </summary>
    public class BarChartExtensionsTests
    {
        static StatusEntry Entry(string code, int percentage) => new StatusEntry { StatusCode = code, Percentage = percentage };

        [Fact]
        public void UpdateSetsPartsByCodeSkipsUnknownAndZeroesMissing()
        {
            HeadlessPlatform.Init();
            HeadlessPlatform.Run(() =>
            {
                // The part colours are the app's resources.
                var app = new App();
                var chart = new BarChartControl();

                chart.UpdateValues(new List<StatusEntry> { Entry("O", 30), Entry("X", 99), Entry(null, 5), Entry("A", 60), Entry("E", 10) });

                // O 30, A 60 and E 10 land at indices 2, 0 and 1. X 99 and the null-coded 5 are
                // dropped, and S and D stay 0.
                Assert.Equal(new float[] { 60, 10, 30, 0, 0 }, chart.Parts.Select(p => p.Value));
                Assert.Equal((Color)app.Resources["Green"], chart.Parts[BarChartExtensions.PartIndexMap["A"]].Color);
                Assert.Equal(Color.White, chart.Parts[BarChartExtensions.PartIndexMap["D"]].Color);

                var parts = chart.Parts;
                chart.UpdateValues(new List<StatusEntry> { Entry("S", 100) });

                // A second update reuses the same Parts list and puts every part not given back to
                // 0.
                Assert.Same(parts, chart.Parts);
                Assert.Equal(new float[] { 0, 0, 0, 100, 0 }, chart.Parts.Select(p => p.Value));
            });
        }
    }
}
