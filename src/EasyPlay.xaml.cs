/*
 * Runs a tap game in which one of forty-two images, image3 through image44, is shown at random and
 * a single DispatcherTimer moves it to another when its time runs out. A tap on the shown image
 * hides every image, counts a catch and makes later stays 100 ms shorter. The timer then steps
 * through the Ouch and allYouGot overlays before nextBug shows a fresh image. Which overlay is
 * visible is the only record of that phase, and count serves as both the stay in milliseconds and
 * the win counter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace CatchMeIfYouCan
{
    public partial class EasyPlay : PhoneApplicationPage
    {
        /// <summary>
        /// One timer drives every phase: the image's stay, the Ouch overlay and the allYouGot
        /// overlay, with its Interval rewritten as each phase begins.
        /// </summary>
        DispatcherTimer dt = new DispatcherTimer();
        /// <summary>
        /// Milliseconds an image stays before it moves, and the win counter too: each catch takes
        /// 100 off, and the game is won when it reaches 100, which from 2100 takes 20 catches.
        /// </summary>
        int count = 2100;
        /// <summary>
        /// Number of catches, used only for the text shown after each tap.
        /// </summary>
        int caught = 0;

        public EasyPlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The two overlays act as a small state machine: Ouch visible means a tap just happened,
        /// allYouGot visible means the 750 ms message is up, and neither means the image's stay has
        /// ended or the message chain is done.
        /// </summary>
        void dt_Tick(object sender, EventArgs e) {
            if (Ouch.Visibility == Visibility.Visible) {
                // The new interval sets how long allYouGot stays up, because the next tick comes
                // 750 ms from now and hides it.
                dt.Interval = new TimeSpan(0, 0, 0, 0, 750);
                Ouch.Visibility = Visibility.Collapsed;
                allYouGot.Visibility = Visibility.Visible;
            } else if (allYouGot.Visibility == Visibility.Visible) {
                // A zero interval makes the following tick come at once; that tick finds both
                // overlays collapsed, so it calls nextBug, which puts the count interval back.
                dt.Interval = new TimeSpan(0, 0, 0, 0, 0);
                allYouGot.Visibility = Visibility.Collapsed;
            } else {
                // Reached both when an untapped image runs out its stay and when the overlay chain
                // after a catch ends, so either way a new image appears.
                nextBug();
            }
        }

        /// <summary>
        /// A tap does not touch the timer, so Ouch stays up until the tick already scheduled for
        /// the current spot. The winning tap stops it, so the round ends there.
        /// </summary>
        private void image_Tap(object sender, GestureEventArgs e)
        {
            // The decrement comes before nextBug next runs, so the image shown after this catch
            // already gets the shorter stay: the first catch turns 2100 into 2000.
            count -= 100;
            caught++;
            textBlock1.Text = "Caught " + caught + " times.";
            // Collapsing every image leaves nothing to tap while Ouch is up, so one image cannot
            // be caught twice.
            noBug();
            Ouch.Visibility = Visibility.Visible;
            // count falls from 2100 in steps of 100 and is changed only here, so the exact test
            // matches on the 20th catch.
            if (count == 100)
            {
                textBlock1.Text = "YOU WIN!";
                // With the timer stopped no tick hides Ouch or calls nextBug, so the page stays as
                // it is with the win text and no image to tap.
                dt.Stop();
            }
            
        }

        /// <summary>
        /// Hides all forty-two images and leaves the timer alone, so whatever tick is already
        /// scheduled still comes.
        /// </summary>
        private void noBug() {
            image3.Visibility = Visibility.Collapsed;
            image4.Visibility = Visibility.Collapsed;
            image5.Visibility = Visibility.Collapsed;
            image6.Visibility = Visibility.Collapsed;
            image7.Visibility = Visibility.Collapsed;
            image8.Visibility = Visibility.Collapsed;
            image9.Visibility = Visibility.Collapsed;
            image10.Visibility = Visibility.Collapsed;
            image11.Visibility = Visibility.Collapsed;
            image12.Visibility = Visibility.Collapsed;
            image13.Visibility = Visibility.Collapsed;
            image14.Visibility = Visibility.Collapsed;
            image15.Visibility = Visibility.Collapsed;
            image16.Visibility = Visibility.Collapsed;
            image17.Visibility = Visibility.Collapsed;
            image18.Visibility = Visibility.Collapsed;
            image19.Visibility = Visibility.Collapsed;
            image20.Visibility = Visibility.Collapsed;
            image21.Visibility = Visibility.Collapsed;
            image22.Visibility = Visibility.Collapsed;
            image23.Visibility = Visibility.Collapsed;
            image24.Visibility = Visibility.Collapsed;
            image25.Visibility = Visibility.Collapsed;
            image26.Visibility = Visibility.Collapsed;
            image27.Visibility = Visibility.Collapsed;
            image28.Visibility = Visibility.Collapsed;
            image29.Visibility = Visibility.Collapsed;
            image30.Visibility = Visibility.Collapsed;
            image31.Visibility = Visibility.Collapsed;
            image32.Visibility = Visibility.Collapsed;
            image33.Visibility = Visibility.Collapsed;
            image34.Visibility = Visibility.Collapsed;
            image35.Visibility = Visibility.Collapsed;
            image36.Visibility = Visibility.Collapsed;
            image37.Visibility = Visibility.Collapsed;
            image38.Visibility = Visibility.Collapsed;
            image39.Visibility = Visibility.Collapsed;
            image40.Visibility = Visibility.Collapsed;
            image41.Visibility = Visibility.Collapsed;
            image42.Visibility = Visibility.Collapsed;
            image43.Visibility = Visibility.Collapsed;
            image44.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hides every image, shows one picked at random, then restarts the timer with the current
        /// count, so the new image always gets a full stay however much of the previous one had
        /// passed.
        /// </summary>
        private void nextBug() {
            image3.Visibility = Visibility.Collapsed;
            image4.Visibility = Visibility.Collapsed;
            image5.Visibility = Visibility.Collapsed;
            image6.Visibility = Visibility.Collapsed;
            image7.Visibility = Visibility.Collapsed;
            image8.Visibility = Visibility.Collapsed;
            image9.Visibility = Visibility.Collapsed;
            image10.Visibility = Visibility.Collapsed;
            image11.Visibility = Visibility.Collapsed;
            image12.Visibility = Visibility.Collapsed;
            image13.Visibility = Visibility.Collapsed;
            image14.Visibility = Visibility.Collapsed;
            image15.Visibility = Visibility.Collapsed;
            image16.Visibility = Visibility.Collapsed;
            image17.Visibility = Visibility.Collapsed;
            image18.Visibility = Visibility.Collapsed;
            image19.Visibility = Visibility.Collapsed;
            image20.Visibility = Visibility.Collapsed;
            image21.Visibility = Visibility.Collapsed;
            image22.Visibility = Visibility.Collapsed;
            image23.Visibility = Visibility.Collapsed;
            image24.Visibility = Visibility.Collapsed;
            image25.Visibility = Visibility.Collapsed;
            image26.Visibility = Visibility.Collapsed;
            image27.Visibility = Visibility.Collapsed;
            image28.Visibility = Visibility.Collapsed;
            image29.Visibility = Visibility.Collapsed;
            image30.Visibility = Visibility.Collapsed;
            image31.Visibility = Visibility.Collapsed;
            image32.Visibility = Visibility.Collapsed;
            image33.Visibility = Visibility.Collapsed;
            image34.Visibility = Visibility.Collapsed;
            image35.Visibility = Visibility.Collapsed;
            image36.Visibility = Visibility.Collapsed;
            image37.Visibility = Visibility.Collapsed;
            image38.Visibility = Visibility.Collapsed;
            image39.Visibility = Visibility.Collapsed;
            image40.Visibility = Visibility.Collapsed;
            image41.Visibility = Visibility.Collapsed;
            image42.Visibility = Visibility.Collapsed;
            image43.Visibility = Visibility.Collapsed;
            image44.Visibility = Visibility.Collapsed;

            Random random = new Random();
            // Next leaves out its upper bound, so the pick is one of 3 through 44, forty-two
            // values, each showing the image with that number.
            switch (random.Next(3, 45)) { 
                case 1:
                case 2:
                case 3:
                    image3.Visibility = Visibility.Visible;
                    break;
                case 4:
                    image4.Visibility = Visibility.Visible;
                    break;
                case 5:
                    image5.Visibility = Visibility.Visible;
                    break;
                case 6:
                    image6.Visibility = Visibility.Visible;
                    break;
                case 7:
                    image7.Visibility = Visibility.Visible;
                    break;
                case 8:
                    image8.Visibility = Visibility.Visible;
                    break;
                case 9:
                    image9.Visibility = Visibility.Visible;
                    break;
                case 10:
                    image10.Visibility = Visibility.Visible;
                    break;
                case 11:
                    image11.Visibility = Visibility.Visible;
                    break;
                case 12:
                    image12.Visibility = Visibility.Visible;
                    break;
                case 13:
                    image13.Visibility = Visibility.Visible;
                    break;
                case 14:
                    image14.Visibility = Visibility.Visible;
                    break;
                case 15:
                    image15.Visibility = Visibility.Visible;
                    break;
                case 16:
                    image16.Visibility = Visibility.Visible;
                    break;
                case 17:
                    image17.Visibility = Visibility.Visible;
                    break;
                case 18:
                    image18.Visibility = Visibility.Visible;
                    break;
                case 19:
                    image19.Visibility = Visibility.Visible;
                    break;
                case 20:
                    image20.Visibility = Visibility.Visible;
                    break;
                case 21:
                    image21.Visibility = Visibility.Visible;
                    break;
                case 22:
                    image22.Visibility = Visibility.Visible;
                    break;
                case 23:
                    image23.Visibility = Visibility.Visible;
                    break;
                case 24:
                    image24.Visibility = Visibility.Visible;
                    break;
                case 25:
                    image25.Visibility = Visibility.Visible;
                    break;
                case 26:
                    image26.Visibility = Visibility.Visible;
                    break;
                case 27:
                    image27.Visibility = Visibility.Visible;
                    break;
                case 28:
                    image28.Visibility = Visibility.Visible;
                    break;
                case 29:
                    image29.Visibility = Visibility.Visible;
                    break;
                case 30:
                    image30.Visibility = Visibility.Visible;
                    break;
                case 31:
                    image31.Visibility = Visibility.Visible;
                    break;
                case 32:
                    image32.Visibility = Visibility.Visible;
                    break;
                case 33:
                    image33.Visibility = Visibility.Visible;
                    break;
                case 34:
                    image34.Visibility = Visibility.Visible;
                    break;
                case 35:
                    image35.Visibility = Visibility.Visible;
                    break;
                case 36:
                    image36.Visibility = Visibility.Visible;
                    break;
                case 37:
                    image37.Visibility = Visibility.Visible;
                    break;
                case 38:
                    image38.Visibility = Visibility.Visible;
                    break;
                case 39:
                    image39.Visibility = Visibility.Visible;
                    break;
                case 40:
                    image40.Visibility = Visibility.Visible;
                    break;
                case 41:
                    image41.Visibility = Visibility.Visible;
                    break;
                case 42:
                    image42.Visibility = Visibility.Visible;
                    break;
                case 43:
                    image43.Visibility = Visibility.Visible;
                    break;
                case 44:
                    image44.Visibility = Visibility.Visible;
                    break;
                default:
                    image3.Visibility = Visibility.Visible;
                    break;
            }
            // Stopping before starting resets the countdown, so the new interval is counted from
            // this moment rather than from the last start.
            dt.Stop();
            dt.Interval = new TimeSpan(0, 0, 0, 0, count);
            dt.Start();
        }

        public void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // Both overlays start collapsed so that the first tick takes the nextBug branch rather
            // than a message branch.
            Ouch.Visibility = Visibility.Collapsed;
            allYouGot.Visibility = Visibility.Collapsed;
            // nextBug already sets the interval to count and starts the timer, so the next line
            // sets the same 2100 ms again.
            nextBug();
            dt.Interval = new TimeSpan(0, 0, 0, 0, count);
            // The Tick handler is attached after nextBug has started the timer; no tick can run
            // before this method returns, because DispatcherTimer ticks are dispatched on this
            // same UI thread.
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();
        }

        /// <summary>
        /// Back leaves the page for good, so its timer stops with it.
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Only a Back navigation stops the timer; leaving the page in any other mode leaves it
            // running.
            if (e.NavigationMode == NavigationMode.Back)
            {
                dt.Stop();
            }
        }
    }
}
