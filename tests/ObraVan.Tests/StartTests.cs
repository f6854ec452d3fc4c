using ObraVan.Example;
using ObraVan.Services;
using ObraVan.Views;
using Xunit;

namespace ObraVan.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void LoginShowsMainPageAndStoresUsername()
        {
            LoginAsDemo();
            Until(() => Shows("Unit Frankfurt"), "the units");
            Assert.Equal("demo", Main(a => SettingsService.Instance.Username));
            Assert.Contains("push: register", HeadlessPlatform.Events);
        }
    }
}
