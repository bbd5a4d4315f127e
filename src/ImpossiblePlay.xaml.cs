/*
 * Runs a tap game page where one of the images image3 to image44 is shown at a time, picked at
 * random, and the player tries to tap it before it jumps to another one. A single DispatcherTimer
 * drives the page: its Tick handler reads the visibility of the Ouch and allYouGot elements as a
 * small state machine, showing those messages in turn after a catch and otherwise calling nextBug
 * to move the bug. The count field is shared by the tap handler and nextBug. Each catch takes 37
 * ms off it, so the bug stays for less time, and the round ends when count reaches 10.
 * LayoutRoot_Loaded must run first, because it hides the messages, shows the first bug and hooks
 * and starts the timer.
 */
namespace CatchMeIfYouCan
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Microsoft.Phone.Controls;

    public partial class ImpossiblePlay : PhoneApplicationPage
    {
        /// <summary>
        /// The only timer on the page. Its Interval is rewritten by nextBug, dt_Tick and
        /// LayoutRoot_Loaded, so whichever of them ran last decides how long the current state
        /// lasts.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dt = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Milliseconds a bug stays before moving, and the only difficulty setting. It starts at
        /// 750 and image_Tap takes 37 off per catch, so after 3 catches it is 639 and after 19 it
        /// is 47.
        /// </summary>
        int count = 750;
        /// <summary>
        /// Number of catches so far. It is only shown in textBlock1; the end of the round is
        /// decided by count, not by this field.
        /// </summary>
        int caught = 0;

        /// <summary>
        /// Only builds the XAML elements; the timer does not run until LayoutRoot_Loaded starts it.
        /// </summary>
        public ImpossiblePlay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each tick moves one step through a cycle read from the message visibility. Ouch shown
        /// means a catch just happened, allYouGot shown means the follow-up message is up, and
        /// neither means the bug was not caught in time. Ouch is tested first, so the tick after a
        /// catch swaps Ouch for allYouGot rather than moving a bug.
        /// </summary>
        private void dt_Tick(object sender, EventArgs e)
        {
            if (Ouch.Visibility == Visibility.Visible)
            {
                // Ouch was shown for whatever was left of the interval running at the tap, since
                // image_Tap does not restart the timer; allYouGot then gets a fixed 750 ms
                // whatever count is.
                dt.Interval = new TimeSpan(0, 0, 0, 0, 750);
                Ouch.Visibility = Visibility.Collapsed;
                allYouGot.Visibility = Visibility.Visible;
                return;
            }
            else
            {
                if (allYouGot.Visibility == Visibility.Visible)
                {
                    // A zero interval makes the next tick come as soon as the dispatcher can run
                    // it. That tick finds neither message showing and calls nextBug, which puts
                    // the interval back to count.
                    dt.Interval = new TimeSpan(0, 0, 0, 0, 0);
                    allYouGot.Visibility = Visibility.Collapsed;
                    return;
                }
                else
                {
                    // The bug timed out untapped, so it jumps to another image and gets a fresh
                    // interval.
                    nextBug();
                }

            }


        }

        /// <summary>
        /// Counts a catch, shortens the bug's time by 37 ms, and hides every bug before showing
        /// Ouch, so the next ticks run the Ouch then allYouGot sequence before a new bug appears.
        /// The timer keeps its current interval here; only its next tick reacts to the catch.
        /// </summary>
        private void image_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            count -= 37;
            caught++;
            textBlock1.Text = "Caught " + caught + " times.";
            // With every image collapsed there is no bug left to tap again while the messages are
            // on screen.
            noBug();
            Ouch.Visibility = Visibility.Visible;
            // Equality holds only on the 20th catch, which ends the round: no bug shows again.
            if (count == 10)
            {
                textBlock1.Text = "YOU WIN!";
                // Stopping dt means no tick ever hides Ouch or calls nextBug again, so the page
                // stays with the win text, Ouch showing and no bug.
                dt.Stop();
            }
        }

        /// <summary>
        /// Collapses all 42 images from image3 to image44 without choosing a new one. After a catch
        /// the screen then holds no bug until the timer cycle reaches nextBug.
        /// </summary>
        private void noBug()
        {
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
        /// Hides every bug image, shows exactly one chosen at random and restarts dt with the
        /// current count, so the new bug gets a full interval to be caught. It is called on first
        /// load and on each tick when no message is showing.
        /// </summary>
        private void nextBug()
        {
            // Clearing all images first keeps at most one bug visible, whichever image was shown
            // before.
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


            Random rnd = new Random();
            // The upper bound is exclusive, so the result runs from 3 to 44, one value for each
            // image from image3 to image44.
            switch (rnd.Next(3, 45))
            {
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
            // Stop before Start restarts the countdown, so the new bug stays the full count
            // milliseconds rather than what remained of an earlier interval. With count at 713
            // after one catch, the bug shown here moves 713 ms later unless it is tapped.
            dt.Stop();
            dt.Interval = new TimeSpan(0, 0, 0, 0, count);
            dt.Start();
        }

        /// <summary>
        /// Starts a round: it clears both messages, shows the first bug, then hooks dt_Tick and
        /// starts the timer. The Tick handler is attached in this same synchronous call, before the
        /// first interval started by nextBug can end.
        /// </summary>
        public void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // Both messages are collapsed so the first tick takes the plain path in dt_Tick and
            // moves the bug.
            Ouch.Visibility = Visibility.Collapsed;
            allYouGot.Visibility = Visibility.Collapsed;
            nextBug();

            // Repeats the interval nextBug has just set from count, which is 750 before any catch.
            dt.Interval = new TimeSpan(0, 0, 0, 0, count);
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();
        }

        /// <summary>
        /// Back leaves the page for good, so its timer stops with it.
        /// </summary>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Only the Back mode stops the timer; leaving the page any other way keeps dt ticking
            // and moving the bug.
            if (e.NavigationMode == System.Windows.Navigation.NavigationMode.Back)
            {
                dt.Stop();
            }
        }
    }


}
