using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace CatchMeIfYouCan
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            // InitializeComponent wires the Instructions and Play buttons to the Click handlers
            // below. Those handlers use the page's NavigationService, which is available only once
            // the page is in the frame.
            InitializeComponent();
        }


        // Handles click events for the Instructions button
        private void Instructions_Click(object sender, RoutedEventArgs e)
        {
            //Navigates from the MainPage.xaml to the Instructions.xaml
            NavigationService.Navigate(new Uri("/Instructions.xaml", UriKind.Relative));
        }

        // Handles click events for the Play button
        private void Play_Click(object sender, RoutedEventArgs e)
        {
            //Navigates from the MainPage.xaml to the Choose your difficulty.xaml
            NavigationService.Navigate(new Uri("/Difficulty.xaml", UriKind.Relative));
        }
    }
}
