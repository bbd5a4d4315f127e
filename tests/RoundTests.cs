using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PhoneHost;
using Xunit;

namespace CatchMeIfYouCan.Tests
{
    // Each level: its button, its page, the bug's first stay in ms, and what each catch takes off it.
    public class RoundTests
    {
        public static readonly TheoryData<string, Type, int, int> Levels = new TheoryData<string, Type, int, int>
        {
            { "Easy", typeof(EasyPlay), 2100, 100 },
            { "Hard", typeof(Play), 1050, 50 },
            { "Impossible", typeof(ImpossiblePlay), 750, 37 },
        };

        [Theory]
        [MemberData(nameof(Levels))]
        public void EachCatchShowsOuchThenAllYouGotThenANewBugAndThe20thWinsAndEndsTheRound(string level, Type page, int stay, int step)
        {
            Phone phone = StartRound(level);
            Assert.IsType(page, phone.Page);
            Assert.False(Shows(phone, "Ouch"));
            Assert.False(Shows(phone, "allYouGot"));

            for (int catches = 1; catches <= 20; catches++)
            {
                Assert.True(phone.Tap(Assert.Single(Bugs(phone))));
                Assert.Empty(Bugs(phone));
                Assert.True(Shows(phone, "Ouch"));
                Assert.Equal(catches == 20 ? "YOU WIN!" : "Caught " + catches + " times.", Text(phone, "textBlock1"));
                if (catches == 20)
                {
                    break;
                }

                // Ouch stays for what is left of the bug's stay, which began when it showed.
                phone.Wait(stay - (catches - 1) * step - 1);
                Assert.True(Shows(phone, "Ouch"));
                phone.Wait(1);
                Assert.False(Shows(phone, "Ouch"));
                Assert.True(Shows(phone, "allYouGot"));

                phone.Wait(749);
                Assert.Empty(Bugs(phone));
                phone.Wait(1);
                Assert.False(Shows(phone, "allYouGot"));
                Assert.Single(Bugs(phone));
            }

            // The round ends at the win: Ouch and YOU WIN! stay, and no bug shows to be caught again.
            phone.Wait(10000);
            Assert.True(Shows(phone, "Ouch"));
            Assert.Empty(Bugs(phone));
            Assert.Equal("YOU WIN!", Text(phone, "textBlock1"));
        }

        [Theory]
        [MemberData(nameof(Levels))]
        public void AnUntappedBugMovesOnAfterItsStayWhichEachCatchShortens(string level, Type page, int stay, int step)
        {
            Phone phone = StartRound(level);

            for (int catches = 0; catches < 3; catches++)
            {
                int current = stay - catches * step;
                // Hidden here, so that the move shows even where the same bug is picked again.
                Find(phone, Assert.Single(Bugs(phone))).Visibility = Visibility.Collapsed;
                phone.Wait(current - 1);
                Assert.Empty(Bugs(phone));
                phone.Wait(1);
                string moved = Assert.Single(Bugs(phone));

                // A catch, then Ouch and allYouGot, bring the next bug at the next pace.
                phone.Tap(moved);
                phone.Wait(current + 750);
            }
            Assert.IsType(page, phone.Page);
        }

        static Phone StartRound(string level)
        {
            var phone = new Phone();
            phone.Tap("Play");
            phone.Tap(level);
            return phone;
        }

        static IEnumerable<string> Bugs(Phone phone)
        {
            return Enumerable.Range(3, 42).Select(number => "image" + number).Where(name => Shows(phone, name)).ToList();
        }

        static bool Shows(Phone phone, string name)
        {
            return Find(phone, name).Visibility == Visibility.Visible;
        }

        static string Text(Phone phone, string name)
        {
            return ((TextBlock)Find(phone, name)).Text;
        }

        static UIElement Find(Phone phone, string name)
        {
            return (UIElement)phone.Page.FindName(name);
        }
    }
}
