/*
 * Page whose constructor only builds its XAML-defined content through InitializeComponent, with no
 * logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace CatchMeIfYouCan
{
    public partial class Instructions : PhoneApplicationPage
    {
        public Instructions()
        {
            InitializeComponent();
        }
    }
}
