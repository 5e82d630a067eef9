/*
 * A page for a random pick among three images: holding the check button hides them and shows a
 * prompt, a click picks one of three at random and shows it after a short delay, and tapping the
 * shown image adds one to the counter in stan and hides all three again. Whether sound is on lives
 * only in the text of on_or_off, which check_Click and sound_off_Click compare against two exact
 * strings. The constructor asks before pausing background music, starts a timer that keeps the XNA
 * audio dispatcher running, and loads the click sound, while navigating to or away from the page
 * pauses or resumes the media player.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using System.Windows.Resources;
using Microsoft.Phone.Shell;
using System.IO;


namespace Kamien_papier_nozyce
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Set only when ZunePause really paused playback, so ZuneResume resumes music only if this
        /// page stopped it.
        /// </summary>
        bool resumeMediaPlayerAfterDone = false;

        SoundEffect buttonclick;

        // Konstruktor
        public MainPage()
        {
            InitializeComponent();

            // Obsługa zdarzenia kliknięcia przycisku
            check.Click += new RoutedEventHandler(check_Click);

            // Obsługa zdarzenia przytrzymania przycisku
            check.Hold += new EventHandler<GestureEventArgs>(check_Hold);

            // MessageBox.Show blocks until the user answers, and Cancel leads to going back.
            MessageBoxResult messageBoxResult = MessageBox.Show(
           "muzyka z Zune zostanie zatrzymana",
           "Aplikacja wykorzystuje efekty dzwiękowe",
           MessageBoxButton.OKCancel);
            if (messageBoxResult == MessageBoxResult.Cancel)
            {
                this.NavigationService.GoBack();
            }

            // XNA SoundEffect playback in a Silverlight page needs FrameworkDispatcher.Update
            // called regularly, and 33 ms gives about 30 calls per second; errors from the call
            // are swallowed so one failure does not break the update loop.
            GameTimer timer = new GameTimer();
            timer.UpdateInterval = TimeSpan.FromMilliseconds(33.0);
            timer.Update += delegate
            {
                try
                {
                    FrameworkDispatcher.Update();
                }
                catch { }
            };
            timer.Start();

            // Runs the dispatcher once right away so it has already been called when LoadSound
            // creates the first SoundEffect.
            FrameworkDispatcher.Update();

            // Wczytywanie efektów dzwiękowych
            LoadSound("click.wav", out buttonclick);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            ZunePause();
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            ZuneResume();
        }

        private void ZunePause()
        {
            // GameHasControl is false while other music controls playback, and only then is there
            // anything to pause.
            if (!MediaPlayer.GameHasControl)
            {
                MediaPlayer.Pause();
                resumeMediaPlayerAfterDone = true;
            }
        }

        private void ZuneResume()
        {
            if (resumeMediaPlayerAfterDone)
            {
                MediaPlayer.Resume();
            }
        }

        // Metoda wczytująca pliki dzięwkowe
        private void LoadSound(string SoundFilePath, out SoundEffect Sound)
        {
            // The out parameter is set to null first so it stays assigned if loading fails.
            // GetResourceStream returns null for a missing resource, so reading its Stream throws
            // the NullReferenceException caught here. The label then reads "off" and the
            // application bar is hidden, so the sound cannot be switched back on and check_Click
            // takes the silent branch.
            Sound = null;
            try
            {
                StreamResourceInfo resourceInfo = Application.GetResourceStream(new Uri(SoundFilePath, UriKind.Relative));
                    Sound = SoundEffect.FromStream(resourceInfo.Stream);

            }
            catch (NullReferenceException)
            {
                
                    MessageBox.Show("Nie można załadować dzwięku " + SoundFilePath);
                    on_or_off.Text = "Dzwięki są wyłączone";
                    ApplicationBar.IsVisible = false;
            }
        }

        // Obsługa zdarzenia kliknięcia przycisku
        
        private void check_Click(object sender, RoutedEventArgs e)
        {
           
            do_it.Text = "";
            Random rand = new Random();
            // The upper bound is exclusive, so Value is 0, 1 or 2, and each value maps to one
            // image.
            int Value = rand.Next(0, 3);
            // If the label matches neither exact string, no image is shown at all.
            if (on_or_off.Text == "Dzwięki są włączone")
            {
                buttonclick.Play();
                // Sleeping on the UI thread holds the screen still for 1.2 s while the click
                // plays, so the image appears after the sound; the silent branch waits only 600
                // ms.
                System.Threading.Thread.Sleep(1200);
                if (Value == 0)
                    kamien.Visibility = System.Windows.Visibility.Visible;
                else if (Value == 1)
                    papier.Visibility = System.Windows.Visibility.Visible;
                else if (Value == 2)
                    nozyce.Visibility = System.Windows.Visibility.Visible;
            }
            else if (on_or_off.Text == "Dzwięki są wyłączone")
            {
                System.Threading.Thread.Sleep(600);
                if (Value == 0)
                    kamien.Visibility = System.Windows.Visibility.Visible;
                else if (Value == 1)
                    papier.Visibility = System.Windows.Visibility.Visible;
                else if (Value == 2)
                    nozyce.Visibility = System.Windows.Visibility.Visible;
            }
        }


        // Obsługa zdarzenia przytrzymania przycisku
        private void check_Hold(object sender, GestureEventArgs e)
        {
            // Hiding every image here means the next click shows only the new pick.
            do_it.Text = "Puść przycisk";
            kamien.Visibility = System.Windows.Visibility.Collapsed;
            papier.Visibility = System.Windows.Visibility.Collapsed;
            nozyce.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void sound_off_Click(object sender, EventArgs e)
        {
            kamien.Visibility = System.Windows.Visibility.Collapsed;
            papier.Visibility = System.Windows.Visibility.Collapsed;
            nozyce.Visibility = System.Windows.Visibility.Collapsed;

            // Toggles between the two exact strings; any other text is left unchanged.
            if (on_or_off.Text == "Dzwięki są włączone")
            {
                on_or_off.Text = "Dzwięki są wyłączone";
            }
            else if (on_or_off.Text == "Dzwięki są wyłączone")
            {
                on_or_off.Text = "Dzwięki są włączone";
            }
        }

        private void check_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            kamien.Visibility = System.Windows.Visibility.Collapsed;
            papier.Visibility = System.Windows.Visibility.Collapsed;
            nozyce.Visibility = System.Windows.Visibility.Collapsed;
        }


        private void nozyce_Tap(object sender, GestureEventArgs e)
        {
            int i_stan;
            // The counter is parsed from its own text and written back, so "4" becomes "5"; the
            // tap handlers for all three images do the same and then hide them, so any tapped
            // result adds one.
            i_stan = System.Convert.ToInt32(stan.Text);
            i_stan++;
            stan.Text=System.Convert.ToString(i_stan);
            nozyce.Visibility = System.Windows.Visibility.Collapsed;
            papier.Visibility = System.Windows.Visibility.Collapsed;
            kamien.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void papier_Tap(object sender, GestureEventArgs e)
        {
            int i_stan;
            i_stan = System.Convert.ToInt32(stan.Text);
            i_stan++;
            stan.Text = System.Convert.ToString(i_stan);
            nozyce.Visibility = System.Windows.Visibility.Collapsed;
            papier.Visibility = System.Windows.Visibility.Collapsed;
            kamien.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void kamien_Tap(object sender, GestureEventArgs e)
        {
            int i_stan;
            i_stan = System.Convert.ToInt32(stan.Text);
            i_stan++;
            stan.Text = System.Convert.ToString(i_stan);
            nozyce.Visibility = System.Windows.Visibility.Collapsed;
            papier.Visibility = System.Windows.Visibility.Collapsed;
            kamien.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Both tap and hold reset the counter to "0".
        /// </summary>
        private void stan_Tap(object sender, GestureEventArgs e)
        {
            stan.Text = "0";
        }

        private void stan_Hold(object sender, GestureEventArgs e)
        {
            stan.Text = "0";
        }
    }
}
