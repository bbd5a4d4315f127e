/*
 * Each test builds its own Phone, which creates App, raises Launching and opens the manifest's
 * default page, so every test starts at a fresh app and reads its pages through FindName.
 */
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
    public class MenuTests
    {
        [Fact]
        public void LaunchShowsMainPageWithItsTitleAndButtons()
        {
            new Phone();

            // Assert.IsType checks the exact type, so a frame of a derived class would fail here.
            var frame = Assert.IsType<PhoneApplicationFrame>(Application.Current.RootVisual);
            var page = Assert.IsType<MainPage>(frame.Content);
            Assert.Equal("Catch Me If You Can", ((TextBlock)page.FindName("PageTitle")).Text);
            // The loader sets Content from the XAML attribute as a plain string, so this compares
            // strings.
            Assert.Equal("Instructions", ((Button)page.FindName("Instructions")).Content);
            Assert.Equal("Play", ((Button)page.FindName("Play")).Content);
        }

        [Fact]
        public void InstructionsShowTheRulesAndBackReturnsToMainPage()
        {
            var phone = new Phone();

            // Tap returns false where no shown element has that name, so this also proves the
            // button is visible.
            Assert.True(phone.Tap("Instructions"));
            Assert.IsType<Instructions>(phone.Page);
            Assert.Equal("instructions", ((TextBlock)phone.Page.FindName("PageTitle")).Text);
            string rules = ((TextBlock)phone.Page.FindName("textBlock1")).Text;
            Assert.Contains("20 catches win", rules);
            Assert.Contains("Easy", rules);

            // True only because Instructions sits on the back stack; on the first page Back closes
            // the app and returns false.
            Assert.True(phone.Back());
            Assert.IsType<MainPage>(phone.Page);
        }

        [Fact]
        public void PlayOffersTheThreeLevels()
        {
            var phone = new Phone();

            Assert.True(phone.Tap("Play"));

            Assert.IsType<Difficulty>(phone.Page);
            foreach (string level in new[] { "Easy", "Hard", "Impossible" })
            {
                // FindName searches collapsed elements too, so this checks only that each button
                // exists with that content.
                Assert.Equal(level, ((Button)phone.Page.FindName(level)).Content);
            }
        }
    }
}
