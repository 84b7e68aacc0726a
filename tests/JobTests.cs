/*
 * Tests drive the app through the stubs: Start builds App and runs the dispatcher so the queued
 * Startup work sets RootVisual, the tests find elements with ChildrenOfType and press them with
 * OnClick, then run the dispatcher again so delayed storyboard work finishes. The expected titles
 * gain one trailing space each time a title moves between tab and menu.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TabControlCloseButton;
using Telerik.Windows.Controls;
using Xunit;

namespace Tests
{
    // One class, as the tests share Application.Current and the dispatcher.
    public class JobTests
    {
        /// <summary>
        /// Without Run, the Startup handler queued by the Application constructor never executes
        /// and RootVisual stays null.
        /// </summary>
        private static MainPage Start()
        {
            App app = new App();
            Deployment.Current.Dispatcher.Run();
            return Assert.IsType<MainPage>(app.RootVisual);
        }

        /// <summary>
        /// The first TextBlock under each item is taken as its title.
        /// </summary>
        private static string[] Titles<T>(MainPage page) where T : FrameworkElement
        {
            return page.ChildrenOfType<T>().Select(item => item.ChildrenOfType<TextBlock>().First().Text).ToArray();
        }

        private static void CloseFirstTab(MainPage page)
        {
            page.ChildrenOfType<RadButton>().First().OnClick();
            // Run sleeps until the storyboard's longest Duration has passed, so the tab is gone
            // only after this returns.
            Deployment.Current.Dispatcher.Run();
        }

        [Fact]
        public void StartShowsMainPageWithMenuAndTabControl()
        {
            MainPage page = Start();
            Assert.Single(page.ChildrenOfType<RadMenu>());
            Assert.Single(page.ChildrenOfType<RadTabControl>());
            Assert.Equal(new[] { "Tab 1 ", "Tab 2 ", "Tab 3 " }, Titles<RadTabItem>(page));
        }

        [Fact]
        public void ClosingATabMovesItsTitleIntoTheMenu()
        {
            MainPage page = Start();
            // A second click during the fade must not add the title twice.
            page.ChildrenOfType<RadButton>().First().OnClick();
            CloseFirstTab(page);
            Assert.Equal(new[] { "Tab 2 ", "Tab 3 " }, Titles<RadTabItem>(page));
            Assert.Equal(new[] { "Tab 1  " }, Titles<RadMenuItem>(page));
        }

        [Fact]
        public void ClickingAMenuEntryReopensItAsATab()
        {
            MainPage page = Start();
            CloseFirstTab(page);
            page.ChildrenOfType<RadMenuItem>().Single().OnClick();
            // A second click before Run must still give one reopened tab.
            page.ChildrenOfType<RadMenuItem>().Single().OnClick();
            Deployment.Current.Dispatcher.Run();
            Assert.Empty(page.ChildrenOfType<RadMenuItem>());
            Assert.Equal(new[] { "Tab 2 ", "Tab 3 ", "Tab 1   " }, Titles<RadTabItem>(page));
            // The reopened tab must carry exactly one close button.
            Assert.Single(page.ChildrenOfType<RadTabItem>().Last().ChildrenOfType<RadButton>());
        }

        [Fact]
        public void UnhandledErrorIsReportedToThePage()
        {
            Start();
            StringWriter error = new StringWriter();
            // HtmlWindow.Eval writes to standard error, so redirecting it captures the script; the
            // redirect is process-wide and is not undone.
            Console.SetError(error);
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\"\r\nc"));
            Deployment.Current.Dispatcher.Run();
            // Double quotes in the message become single quotes and "\r\n" becomes an escaped
            // "\n".
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'\\nc", error.ToString());
        }
    }
}
