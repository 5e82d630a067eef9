// Stand-in for the Windows Phone runtime: the phone's frame, page, application service and
// application bar.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Creates the page that the XAML's x:Class names. A failure left unhandled goes on to the caller.
        public void Navigate(Uri source)
        {
            // The page is built and shown within this call, unlike the phone's frame, whose
            // Navigate returns a bool and completes asynchronously.
            Assembly assembly = Application.Current.GetType().Assembly;
            Type type = assembly.GetType((string)Xaml.Read(assembly, source).Attribute(Xaml.X + "Class"));
            PhoneApplicationPage page;
            try
            {
                page = (PhoneApplicationPage)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception)
            {
                NavigationFailedEventArgs args = new NavigationFailedEventArgs();
                NavigationFailed?.Invoke(this, args);
                if (!args.Handled)
                    throw;
                return;
            }
            Content = page;
            page.NavigationService = new NavigationService(this);
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.OnNavigatedTo(new NavigationEventArgs());
        }

        // With no page behind this one, going back leaves the app.
        public void GoBack()
        {
            ((PhoneApplicationPage)Content).OnNavigatedFrom(new NavigationEventArgs());
            PhoneApplicationService.Current.OnClosing();
        }
    }

    public class PhoneApplicationPage : ContentControl
    {
        // Null until the frame has finished navigating to the page.
        public NavigationService NavigationService { get; internal set; }

        /// <summary>
        /// This is typed as the concrete ApplicationBar here, while the phone's page exposes
        /// IApplicationBar.
        /// </summary>
        public ApplicationBar ApplicationBar { get; set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class ApplicationBar
    {
        public bool IsVisible { get; set; } = true;

        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public Uri IconUri { get; set; }

        public string Text { get; set; }

        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
