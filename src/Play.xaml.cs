/*
 * Runs a timed tap game in which one of forty-two bug images, image3 to image44, is made visible
 * at random, and each catch shortens how long later bugs stay. A single DispatcherTimer drives
 * everything. LayoutRoot_Loaded shows the first bug and starts the timer. dt_Tick then picks one
 * of three states from the visibility of the Ouch and allYouGot images. image_Tap hides the bugs
 * and shows Ouch, so the next ticks show Ouch, then allYouGot, then a fresh bug through nextBug.
 * The count field is both the bug's on-screen time in milliseconds and the win counter.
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
    public partial class Play : PhoneApplicationPage
    {
        /// <summary>
        /// Milliseconds a bug stays visible before it moves. Each catch takes 50 off, so after n
        /// catches it is 1050 − 50n, for example 850 after four catches, and the round is won when
        /// it reaches 50.
        /// </summary>
        int count = 1050;
        /// <summary>
        /// Number of catches so far, shown in textBlock1; it only grows and nothing on this page
        /// resets it.
        /// </summary>
        int caught = 0;

        /// <summary>
        /// Single timer shared by dt_Tick, nextBug, image_Tap and OnNavigatedFrom; its Interval is
        /// rewritten to suit whichever state the next tick should end.
        /// </summary>
        DispatcherTimer dt = new DispatcherTimer();
       

        public Play()
        {
            InitializeComponent();
            
            
        }

        //dt_Tick
        void dt_Tick(object sender, EventArgs e)
        {
            // Ouch visible means the last tick came after a catch, so this branch swaps it for
            // allYouGot and holds that image for 750 ms.
            if (Ouch.Visibility == Visibility.Visible)
            {

                dt.Interval = new TimeSpan(0, 0, 0, 0, 750);
                // Hides the Ouch! image and shows all your got image.
                Ouch.Visibility = Visibility.Collapsed;
                allYouGot.Visibility = Visibility.Visible;
            }
            else if (allYouGot.Visibility == Visibility.Visible)
            {
                // A zero interval makes the following tick come as soon as the dispatcher allows,
                // so a new bug appears right after allYouGot hides; nextBug then sets the interval
                // back to count.
                dt.Interval = new TimeSpan(0, 0, 0, 0, 0);

                allYouGot.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Neither image is up, so either the bug was not caught in time or the Ouch and
                // allYouGot sequence has just ended; either way a new bug is drawn.
                nextBug();
            } 
            
        }

        //dt_Tick
      
        //image_Tap
        private void image_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Shortens later bugs' time on screen; the running timer is not touched here, so the
            // new value only takes effect when nextBug next sets the interval.
            count -= 50;
            caught += 1;
            // Shows the running total right away; on the winning catch it is overwritten below.
            textBlock1.Text = "Caught " + caught + " times.";
            // Hiding every bug at once keeps the caught bug from being tapped again while Ouch
            // shows.
            noBug();
            // Showing Ouch steers the next tick into the first branch of dt_Tick, which starts the
            // Ouch, allYouGot, new bug sequence.
            Ouch.Visibility = Visibility.Visible;

            // Equality is enough because count starts at 1050 and only drops in steps of 50: 1050
            // − 20 × 50 = 50 on the twentieth catch, so it cannot skip past 50.
            if (count == 50)
            {

                textBlock1.Text = "YOU WIN!"; 
                // The round ends here, so no bug shows to be caught again.
                dt.Stop();
            }
        }//image_Tap

        //Makes every image invisible
        private void noBug()
        {
            // Hides image3 through image44, the full set nextBug picks from; any bug image added
            // to the game must be hidden here too, or it would stay visible beside the next bug.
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

        //Makes a random image visible
        private void nextBug()
        {
            // Clearing the old bug first leaves at most one bug visible after the switch.
            noBug();

            Random r = new Random();
            // Next(3, 45) excludes its upper bound, so it returns 3 to 44, one value per image,
            // each equally likely.
            switch (r.Next(3, 45))
            {
                case 1: case 2: case 3:
                    // show particular image
                    image3.Visibility = Visibility.Visible;
                    break;
                case 4:
                    // show particular image
                    image4.Visibility = Visibility.Visible;
                    break;
                case 5:
                    // show particular image
                    image5.Visibility = Visibility.Visible;
                    break;
                case 6:
                    // show particular image
                    image6.Visibility = Visibility.Visible;
                    break;
                case 7:
                    // show particular image
                    image7.Visibility = Visibility.Visible;
                    break;
                case 8:
                    // show particular image
                    image8.Visibility = Visibility.Visible;
                    break;
                case 9:
                    // show particular image
                    image9.Visibility = Visibility.Visible;
                    break;
                case 10:
                    // show particular image
                    image10.Visibility = Visibility.Visible;
                    break;
                case 11:
                    // show particular image
                    image11.Visibility = Visibility.Visible;
                    break;
                case 12:
                    // show particular image
                    image12.Visibility = Visibility.Visible;
                    break;
                case 13:
                    // show particular image
                    image13.Visibility = Visibility.Visible;
                    break;
                case 14:
                    // show particular image
                    image14.Visibility = Visibility.Visible;
                    break;
                case 15:
                    // show particular image
                    image15.Visibility = Visibility.Visible;
                    break;
                case 16:
                    // show particular image
                    image16.Visibility = Visibility.Visible;
                    break;
                case 17:
                    // show particular image
                    image17.Visibility = Visibility.Visible;
                    break;
                case 18:
                    // show particular image
                    image18.Visibility = Visibility.Visible;
                    break;
                case 19:
                    // show particular image
                    image19.Visibility = Visibility.Visible;
                    break;
                case 20:
                    // show particular image
                    image20.Visibility = Visibility.Visible;
                    break;
                case 21:
                    // show particular image
                    image21.Visibility = Visibility.Visible;
                    break;
                case 22:
                    // show particular image
                    image22.Visibility = Visibility.Visible;
                    break;
                case 23:
                    // show particular image
                    image23.Visibility = Visibility.Visible;
                    break;
                case 24:
                    // show particular image
                    image24.Visibility = Visibility.Visible;
                    break;
                case 25:
                    // show particular image
                    image25.Visibility = Visibility.Visible;
                    break;
                case 26:
                    // show particular image
                    image26.Visibility = Visibility.Visible;
                    break;
                case 27:
                    // show particular image
                    image27.Visibility = Visibility.Visible;
                    break;
                case 28:
                    // show particular image
                    image28.Visibility = Visibility.Visible;
                    break;
                case 29:
                    // show particular image
                    image29.Visibility = Visibility.Visible;
                    break;
                case 30:
                    // show particular image
                    image30.Visibility = Visibility.Visible;
                    break;
                case 31:
                    // show particular image
                    image31.Visibility = Visibility.Visible;
                    break;
                case 32:
                    // show particular image
                    image32.Visibility = Visibility.Visible;
                    break;
                case 33:
                    // show particular image
                    image33.Visibility = Visibility.Visible;
                    break;
                case 34:
                    // show particular image
                    image34.Visibility = Visibility.Visible;
                    break;
                case 35:
                    // show particular image
                    image35.Visibility = Visibility.Visible;
                    break;
                case 36:
                    // show particular image
                    image36.Visibility = Visibility.Visible;
                    break;
                case 37:
                    // show particular image
                    image37.Visibility = Visibility.Visible;
                    break;
                case 38:
                    // show particular image
                    image38.Visibility = Visibility.Visible;
                    break;
                case 39:
                    // show particular image
                    image39.Visibility = Visibility.Visible;
                    break;
                case 40:
                    // show particular image
                    image40.Visibility = Visibility.Visible;
                    break;
                case 41:
                    // show particular image
                    image41.Visibility = Visibility.Visible;
                    break;
                case 42:
                    // show particular image
                    image42.Visibility = Visibility.Visible;
                    break;
                case 43:
                    // show particular image
                    image43.Visibility = Visibility.Visible;
                    break;
                case 44:
                    // show particular image
                    image44.Visibility = Visibility.Visible;
                    break;
                default:
                    image3.Visibility = Visibility.Visible;
                    break;
            }

            // Stopping and restarting gives the new bug a full count milliseconds from now, for
            // example 1050 ms for the first bug or 550 ms after ten catches, rather than what
            // remained of the earlier interval.
            dt.Stop();
            dt.Interval = new TimeSpan(0, 0, 0, 0, count);
            dt.Start();
        }//nextBug

        //LayoutRoot_Loaded
        public void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // Both images start hidden so that the first tick takes the new-bug branch of dt_Tick.
            Ouch.Visibility = Visibility.Collapsed;
            allYouGot.Visibility = Visibility.Collapsed;
            // The Start inside nextBug runs before dt_Tick is attached, but no tick can fire until
            // this handler returns on the UI thread, so attaching the handler below is still in
            // time.
            nextBug();
            dt.Interval = new TimeSpan(0, 0, 0, 0, count);
            dt.Tick += new EventHandler(dt_Tick);
            dt.Start();
        }//LayoutRoot_Loaded

        //Back leaves the page for good, so its timer stops with it.
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // Only a Back navigation stops the timer; for other navigation modes it is left as it
            // is.
            if (e.NavigationMode == NavigationMode.Back)
            {
                dt.Stop();
            }
        }//OnNavigatedFrom
    }//class Play
}//namespace
