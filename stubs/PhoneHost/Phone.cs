// Stand-in for the phone itself: it launches the app as the phone does and plays the phone's
// touches, Back key and passing time into it. Program reads these from standard input; the tests
// call them directly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using CatchMeIfYouCan;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace PhoneHost
{
    public class Phone
    {
        // Creates App, raises Launching and navigates to the page that the app's manifest names as
        // its default task.
        public Phone()
        {
            Run(() =>
            {
                new App();
                PhoneApplicationService.Current.RaiseLaunching();
                Frame.Navigate(new Uri("/" + DefaultPage(), UriKind.Relative));
            });
        }

        public PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)Frame.Content; }
        }

        static PhoneApplicationFrame Frame
        {
            get { return ((App)Application.Current).RootFrame; }
        }

        // A touch on the element of that name: a Button clicks, another element raises Tap. False,
        // and nothing happens, where no such element shows on the page.
        public bool Tap(string name)
        {
            FrameworkElement element = Shown(Page).FirstOrDefault(shown => shown.Name == name);
            if (element == null)
            {
                return false;
            }
            Run(() =>
            {
                if (element is Button button)
                {
                    button.RaiseClick();
                }
                else
                {
                    element.RaiseTap();
                }
            });
            return true;
        }

        public void Wait(int milliseconds)
        {
            Run(() => DispatcherTimer.Advance(TimeSpan.FromMilliseconds(milliseconds)));
        }

        // The Back key: the frame goes back, or on the first page the app closes and false is
        // returned.
        public bool Back()
        {
            if (!Frame.CanGoBack)
            {
                Close();
                return false;
            }
            Run(Frame.GoBack);
            return true;
        }

        public void Close()
        {
            Run(PhoneApplicationService.Current.RaiseClosing);
        }

        // The page's class name, then a line for each named element that shows: its kind, name, and
        // text or content.
        public string Screen()
        {
            var screen = new StringBuilder(Page?.GetType().Name).AppendLine();
            foreach (FrameworkElement element in Shown(Page).Where(shown => !string.IsNullOrEmpty(shown.Name)))
            {
                object text = element is TextBlock block ? block.Text : (element as ContentControl)?.Content;
                screen.AppendLine("  " + element.GetType().Name + " " + element.Name + (text == null ? "" : ": " + text));
            }
            return screen.ToString();
        }

        // The element and those under it, less any that is Collapsed and all under that one.
        static IEnumerable<FrameworkElement> Shown(FrameworkElement element)
        {
            if (element == null || element.Visibility == Visibility.Collapsed)
            {
                return Enumerable.Empty<FrameworkElement>();
            }
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Shown));
        }

        static string DefaultPage()
        {
            using (Stream manifest = typeof(App).Assembly.GetManifestResourceStream("Properties/WMAppManifest.xml"))
            {
                return (string)XDocument.Load(manifest).Descendants("DefaultTask").Single().Attribute("NavigationPage");
            }
        }

        // An exception from the app's code goes to Application.UnhandledException, as on the phone;
        // one left unhandled goes on to the caller.
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception) when (Application.Current?.Handle(exception) == true)
            {
            }
        }
    }
}
