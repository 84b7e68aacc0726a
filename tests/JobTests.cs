using System.Linq;
using System.Windows;
using TabControlCloseButton;
using Telerik.Windows.Controls;
using Xunit;

namespace Tests
{
    // One class, as the tests share Application.Current and the dispatcher.
    public class JobTests
    {
        private static MainPage Start()
        {
            App app = new App();
            Deployment.Current.Dispatcher.Run();
            return Assert.IsType<MainPage>(app.RootVisual);
        }

        [Fact]
        public void StartShowsMainPageWithMenuAndTabControl()
        {
            MainPage page = Start();
            Assert.Single(page.ChildrenOfType<RadMenu>());
            Assert.Single(page.ChildrenOfType<RadTabControl>());
        }
    }
}
