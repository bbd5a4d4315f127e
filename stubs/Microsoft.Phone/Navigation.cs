// Stand-in for the phone's page navigation: the frame that shows one page at a time from the XAML
// embedded in the app, keeps the back stack, and the navigation service that each page is given.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public enum NavigationMode
    {
        New,
        Back
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(NavigationMode navigationMode)
        {
            NavigationMode = navigationMode;
        }

        public NavigationMode NavigationMode { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }

        public bool Handled { get; set; }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }

        // Called on the page that the frame leaves.
        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        internal void RaiseNavigatedFrom(NavigationMode mode)
        {
            OnNavigatedFrom(new NavigationEventArgs(mode));
        }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        // The pages navigated away from, the last on top.
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();
        readonly NavigationService navigationService;

        public PhoneApplicationFrame()
        {
            navigationService = new NavigationService(this);
        }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        // source is the path of a page's XAML in the app, such as "/MainPage.xaml". A failure that no
        // NavigationFailed handler handles is thrown on.
        public bool Navigate(Uri source)
        {
            Assembly app = Application.Current.GetType().Assembly;
            XElement xaml = XamlLoader.Read(app, source.OriginalString.TrimStart('/'));
            if (xaml == null)
            {
                var failed = new NavigationFailedEventArgs(new InvalidOperationException("No page at " + source));
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                {
                    throw failed.Exception;
                }
                return false;
            }
            Type type = app.GetType((string)xaml.Attribute(XamlLoader.Xaml + "Class"), true);
            var page = (PhoneApplicationPage)Activator.CreateInstance(type);
            if (Content is PhoneApplicationPage shown)
            {
                shown.RaiseNavigatedFrom(NavigationMode.New);
                backStack.Push(shown);
            }
            Show(page, NavigationMode.New);
            return true;
        }

        public void GoBack()
        {
            ((PhoneApplicationPage)Content).RaiseNavigatedFrom(NavigationMode.Back);
            Show(backStack.Pop(), NavigationMode.Back);
        }

        void Show(PhoneApplicationPage page, NavigationMode mode)
        {
            page.NavigationService = navigationService;
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs(mode));
            page.RaiseLoaded();
        }
    }
}
