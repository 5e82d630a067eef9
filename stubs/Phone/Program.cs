// Stand-in for the phone: launches the app, takes touches from standard input, one a line
// ("tap NAME", "hold NAME", "back"), and prints what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework.Media;

/// <summary>
/// Drives the app from standard input. Main builds the App, raises Launching and navigates to
/// MainPage. Then, for each line, it looks the named element up and checks that OnScreen, through
/// Walk, found it among the visible elements. It fires the gesture through Touch and prints the
/// screen. Run passes each action's exception to Application.UnhandledException and stops when no
/// handler marks it handled.
/// </summary>
public static class Program
{
    // "--music": music from outside the app is playing when it starts.
    public static void Main(string[] args)
    {
        MediaPlayer.OutsideMusicPlaying = args.Contains("--music");
        PhoneApplicationFrame frame = null;
        if (!Run(() =>
        {
            frame = new Kamien_papier_nozyce.App().RootFrame;
            PhoneApplicationService.Current.OnLaunching();
            frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }))
            return;
        PrintScreen();
        string line;
        while ((line = Console.ReadLine()) != null && line != "back")
        {
            string[] words = line.Split(' ');
            object target = words.Length == 2 && words[0] is "tap" or "hold" ? ((PhoneApplicationPage)frame.Content).FindName(words[1]) : null;
            if (!OnScreen().Contains(target))
            {
                Console.WriteLine("(nothing to touch: " + line + ")");
                continue;
            }
            if (!Run(() => Touch(words[0], target)))
                return;
            PrintScreen();
        }
        if (Run(frame.GoBack))
            Console.WriteLine("(the app closed)");
    }

    static void Touch(string gesture, object target)
    {
        if (target is ApplicationBarIconButton appBarButton)
        {
            appBarButton.OnClick();
            return;
        }
        UIElement element = (UIElement)target;
        if (element is Button)
            element.OnManipulationStarted();
        if (gesture == "hold")
            element.OnHold();
        else
            element.OnTap();
        if (element is Button button)
        {
            if (gesture == "hold")
                PrintScreen();
            button.OnClick();
        }
    }

    // An exception left unhandled by Application.UnhandledException ends the app.
    static bool Run(Action action)
    {
        try
        {
            action();
            return true;
        }
        catch (Exception) when (Application.Current?.OnUnhandledException() == true)
        {
            return true;
        }
        catch (Exception e)
        {
            Console.WriteLine("(the app ended: " + e.GetType().Name + ": " + e.Message + ")");
            return false;
        }
    }

    // What can be seen and touched: the visible elements from the root visual down, then the
    // application bar's buttons while it shows.
    static List<object> OnScreen()
    {
        List<object> seen = new List<object>();
        Walk(Application.Current.RootVisual, seen);
        if ((Application.Current.RootVisual as ContentControl)?.Content is PhoneApplicationPage { ApplicationBar.IsVisible: true } page)
            seen.AddRange(page.ApplicationBar.Buttons);
        return seen;
    }

    static void Walk(object element, List<object> seen)
    {
        if (element is not UIElement { Visibility: Visibility.Visible })
            return;
        seen.Add(element);
        if (element is Panel panel)
            panel.Children.ForEach(child => Walk(child, seen));
        else if (element is Border border)
            Walk(border.Child, seen);
        else if (element is ContentControl control)
            Walk(control.Content, seen);
    }

    static void PrintScreen()
    {
        Console.WriteLine("--- screen");
        foreach (object element in OnScreen())
        {
            if (element is TextBlock text)
                Console.WriteLine(text.Text);
            else if (element is Button button)
                Console.WriteLine(button.Content);
            else if (element is ApplicationBarIconButton appBarButton)
                Console.WriteLine("[" + appBarButton.Text + "]");
        }
    }
}
