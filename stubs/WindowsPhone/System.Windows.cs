// Stand-in for the Windows Phone runtime: the Silverlight application, its elements and
// message box, as far as the app and the start use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Interop;
using System.Windows.Resources;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Returns whether a handler marked the exception handled; if not, the app ends.
        internal bool OnUnhandledException()
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs();
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Build(component, Xaml.Read(component.GetType().Assembly, resourceLocator), component);
        }

        // A relative Uri names a content file shipped beside the app's assembly.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string path = Path.Combine(Path.GetDirectoryName(Current.GetType().Assembly.Location), uriResource.OriginalString.TrimStart('/'));
            return File.Exists(path) ? new StreamResourceInfo { Stream = File.OpenRead(path) } : null;
        }
    }

    /// <summary>
    /// These args hold only Handled. Silverlight's also give the ExceptionObject, so a handler here
    /// cannot tell which exception was left unhandled.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { OK, Cancel }

    // Prints the box and takes the answer from the next input line.
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("--- message: " + caption);
            Console.WriteLine(messageBoxText);
            Console.WriteLine(button == MessageBoxButton.OKCancel ? "[OK] [Cancel]" : "[OK]");
            string answer = Console.ReadLine();
            return button == MessageBoxButton.OKCancel && answer == "Cancel" ? MessageBoxResult.Cancel : MessageBoxResult.OK;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum Visibility { Visible, Collapsed }

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<Input.ManipulationStartedEventArgs> ManipulationStarted;

        public event EventHandler<Input.GestureEventArgs> Tap;

        public event EventHandler<Input.GestureEventArgs> Hold;

        internal void OnManipulationStarted() => ManipulationStarted?.Invoke(this, new Input.ManipulationStartedEventArgs());

        internal void OnTap() => Tap?.Invoke(this, new Input.GestureEventArgs());

        internal void OnHold() => Hold?.Invoke(this, new Input.GestureEventArgs());
    }

    public class FrameworkElement : UIElement
    {
        // The x:Name scope of the XAML loaded onto this element.
        internal Dictionary<string, object> Names { get; } = new Dictionary<string, object>();

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public Stream Stream { get; set; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs
    {
    }

    public class ManipulationStartedEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    /// <summary>
    /// These carry only Handled here, while the phone's args also carry the failing Uri and
    /// Exception.
    /// </summary>
    public class NavigationFailedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        /// <summary>
        /// There is no journal here: going back always hands over to the frame's GoBack, which
        /// closes the app, whereas the phone's service returns to the previous page when there is
        /// one.
        /// </summary>
        public void GoBack()
        {
            frame.GoBack();
        }
    }
}

// MainPage.xaml.cs imports these and takes nothing from them; a referenced assembly shows a
// namespace only where it holds a type.
namespace System.Windows.Media { internal class Placeholder { } }
namespace System.Windows.Media.Animation { internal class Placeholder { } }
namespace System.Windows.Ink { internal class Placeholder { } }
