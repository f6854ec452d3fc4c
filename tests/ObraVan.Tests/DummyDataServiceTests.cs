/*
 * Checks that the dummy data service, used as a singleton without the app or a server, returns
 * fixed records for units, sections, machine details, languages, user data and login, and picks a
 * unit's values by interval.
 */
using System.Linq;
using ObraVan.Services;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// Each Get of the dummy data service returns the records of its bundled resource.
    /// </summary>
    public class DummyDataServiceTests
    {
        [Fact]
        public void EachGetReturnsItsBundledRecords()
        {
            var dummy = DummyDataService.Instance;

            Assert.Equal(new[] { "Unit Frankfurt", "Unit Porto" }, dummy.GetUnits().Select(u => u.Name));
            // Unit 1 at interval 1 has two sections, and the first group's ID, 11, is the one
            // asked for next.
            Assert.Equal(2, dummy.GetSections(1, 1).Count);
            Assert.Equal(11, dummy.GetSections(1, 1)[0].MachineGroups[0].ID);
            var machines = dummy.GetMachineGroupDetails(11, 2);
            Assert.Equal(new[] { 101, 102 }, machines.Select(m => m.ID));
            Assert.All(machines, m => Assert.Equal(2, m.TimeIntervalID));
            // The first machine's second notification has no Duration, so it stands open.
            Assert.Null(machines[0].Notifications[1].Duration);
            Assert.Equal(5, machines[0].Statistics.Count);
            Assert.Equal("en", dummy.GetLanguages().First().TwoLetterISOName);
            Assert.Equal(24, dummy.GetUserData().PushPeriod);
            var login = dummy.Login();
            Assert.Equal("bearer", login.Item1.TokenType);
            Assert.Equal("dummy-refresh-token", login.Item1.RefreshToken);
        }

        [Fact]
        public void IntervalPicksItsOwnFileAndUnknownIntervalGivesNull()
        {
            var dummy = DummyDataService.Instance;

            // Interval 4 is read from a different resource than interval 1, as its larger actual
            // shows; interval 5 has none and gives null.
            Assert.True(dummy.GetUnitValue(1, 4).Actual > dummy.GetUnitValue(1, 1).Actual);
            Assert.Null(dummy.GetUnitValue(1, 5));
        }
    }
}
