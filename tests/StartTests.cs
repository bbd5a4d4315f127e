using System.Windows;
using System.Windows.Controls;
using CatchMeIfYouCan;
using Microsoft.Phone.Controls;
using PhoneHost;
using Xunit;

// The phone's stand-in keeps one app and one clock, as a phone does, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CatchMeIfYouCan.Tests
{
    public class StartTests
    {
        [Fact]
        public void LaunchShowsMainPageWithItsTitleAndButtons()
        {
            new Phone();

            var frame = Assert.IsType<PhoneApplicationFrame>(Application.Current.RootVisual);
            var page = Assert.IsType<MainPage>(frame.Content);
            Assert.Equal("Catch Me If You Can", ((TextBlock)page.FindName("PageTitle")).Text);
            Assert.Equal("Instructions", ((Button)page.FindName("Instructions")).Content);
            Assert.Equal("Play", ((Button)page.FindName("Play")).Content);
        }
    }
}
