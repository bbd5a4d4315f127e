/*
 * Lets the player pick a level: each of the three click handlers pushes a game page onto the
 * navigation stack by relative URI, easy to EasyPlay.xaml, hard to Play.xaml and impossible to
 * ImpossiblePlay.xaml, so Back returns here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace CatchMeIfYouCan
{
    public partial class Difficulty : PhoneApplicationPage
    {
        public Difficulty()
        {
            InitializeComponent();
        }

        private void Easy_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/EasyPlay.xaml", UriKind.Relative));
        }


        private void Hard_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Play.xaml", UriKind.Relative));
        }

        private void Impossible_Click_1(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/ImpossiblePlay.xaml", UriKind.Relative));
        }
    }
}
