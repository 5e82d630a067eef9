/*
 * Runs Program.Main end to end with scripted standard input and captured standard output, then
 * checks the printed screens, message boxes and sound and music lines. Each input line is either
 * an answer read by MessageBox.Show or a touch read by Main's loop, and the end of input makes
 * Main go back and close the app. Screens cuts the output into the screens PrintScreen writes, and
 * Picks counts the pick names on one of them, so most tests address screens by index.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The app and the phone stand-in share global state (Application.Current, standard input).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kamien_papier_nozyce.Tests
{
    // What the app does, each part driven through the start as a user would.
    public class JobTests
    {
        const string Warning = "--- message: Aplikacja wykorzystuje efekty dzwiękowe\nmuzyka z Zune zostanie zatrzymana\n[OK] [Cancel]\n";

        // One round: draw, then tap whichever pick shows.
        const string Round = "hold check\ntap kamien\ntap papier\ntap nozyce\n";

        /// <summary>
        /// The same reader feeds message-box answers and touches in the order given, so each script
        /// starts with the answer to the start-up warning.
        /// </summary>
        static string Run(string input, params string[] args)
        {
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            Program.Main(args);
            return output.ToString();
        }

        /// <summary>
        /// Element 0 holds what came before the first screen, such as the warning, so index 1 is
        /// the page as it opens.
        /// </summary>
        static string[] Screens(string output) => output.Split("--- screen\n");

        /// <summary>
        /// PrintScreen writes one line per visible TextBlock or Button, so this counts how many
        /// picks are shown.
        /// </summary>
        static int Picks(string screen) => screen.Split('\n').Count(line => line is "Kamień" or "Papier" or "Nożyce");

        // Each part stands in the output after the one before it.
        static void AssertInOrder(string output, params string[] parts)
        {
            // Each search starts at the index where the previous part was found, not past its end.
            int at = 0;
            foreach (string part in parts)
            {
                at = output.IndexOf(part, at);
                Assert.True(at >= 0, "Missing, or out of order: " + part);
            }
        }

        [Fact]
        public void Start_ShowsTheWarningThenThePageWithNoPick()
        {
            // After OK and the end of input, this is the opening page with counter 0 and the
            // application bar button, then the close that GoBack reports.
            Assert.Equal(Warning + "--- screen\nKAMIEŃ PAPIER NOŻYCE\nLosuj\nPrzytrzymaj przycisk\n0\nDzwięki są włączone\n[dźwięk]\n(the app closed)\n",
                Run("OK\n"));
        }

        [Fact]
        public void Decline_EndsTheAppBeforeTimerSoundOrMusic()
        {
            // With outside music playing, the output stops at the exception line, so neither a
            // music line nor a sound line appears.
            Assert.Equal(Warning + "(the app ended: NullReferenceException: Object reference not set to an instance of an object.)\n",
                Run("Cancel\n", "--music"));
        }

        [Fact]
        public void DrawWithSound_PlaysTheClickOnceAndShowsOnePick()
        {
            string output = Run("OK\nhold check\nhold check\nhold check\n");
            string[] screens = Screens(output);
            // Split gives the part before the first screen, the opening screen and two screens per
            // hold, because Touch prints while a button is held and Main prints after the click: 1
            // + 1 + 3 × 2 = 8.
            Assert.Equal(8, screens.Length);
            // Even indexes are the held screens and odd ones the screens after release. The sound
            // line falls between them, so the sound plays while the click is handled, not on Hold.
            for (int i = 2; i < 8; i += 2)
            {
                Assert.Contains("\nPuść przycisk\n", screens[i]);
                Assert.Equal(0, Picks(screens[i]));
                Assert.EndsWith("[dźwięk]\n(sound plays: 100 ms)\n", screens[i]);
                Assert.StartsWith("KAMIEŃ PAPIER NOŻYCE\nLosuj\n\n", screens[i + 1]);
                Assert.Equal(1, Picks(screens[i + 1]));
            }
            // Four pieces mean three sound lines, one per draw.
            Assert.Equal(4, output.Split("(sound plays").Length);
        }

        [Fact]
        public void SoundToggle_HidesThePickAndSilencesTheDraw()
        {
            // Screens 2 and 3 come from the first draw, 4 follows sound going off, 5 and 6 come
            // from the silent draw, and 7 follows sound coming back.
            string output = Run("OK\nhold check\ntap sound_off\nhold check\ntap sound_off\n");
            string[] screens = Screens(output);
            Assert.Contains("\nDzwięki są wyłączone\n", screens[4]);
            Assert.Equal(0, Picks(screens[4]));
            Assert.Equal(1, Picks(screens[6]));
            Assert.Contains("\nDzwięki są włączone\n", screens[7]);
            // Two pieces mean only the first draw made a sound.
            Assert.Equal(2, output.Split("(sound plays").Length);
        }

        [Fact]
        public void CountARound_TapOnThePickCountsAndHidesIt()
        {
            // In each Round only the shown pick is on screen, so the other two taps print a
            // nothing-to-touch line and the count rises by one.
            AssertInOrder(Run("OK\n" + Round + Round + Round),
                "Losuj\n\n1\nDzwięki", "Losuj\n\n2\nDzwięki", "Losuj\n\n3\nDzwięki");
        }

        [Fact]
        public void Reset_TapAndHoldOnTheCounterSetZero()
        {
            // A tap and a hold on the counter each bring it back to 0, and counting then starts
            // again from 1.
            AssertInOrder(Run("OK\n" + Round + "tap stan\n" + Round + "hold stan\n"),
                "Losuj\n\n1\nDzwięki", "Losuj\n\n0\nDzwięki", "Losuj\n\n1\nDzwięki", "Losuj\n\n0\nDzwięki");
        }

        [Fact]
        public void ClearOnTouch_TouchingLosujHidesTheShownPick()
        {
            // Sound is off, so no sound lines appear. Screen 2 follows the toggle, 3 and 4 come
            // from the hold, and 5 to 7 from the taps. Each tap raises ManipulationStarted, Tap
            // and Click before Main prints, so every screen from 4 on must show exactly one pick.
            string[] screens = Screens(Run("OK\ntap sound_off\nhold check\ntap check\ntap check\ntap check\n"));
            Assert.All(screens.Skip(4), screen => Assert.Equal(1, Picks(screen)));
        }

        [Fact]
        public void NoClickSound_SaysSoAndDrawsSilently()
        {
            string click = Path.Combine(AppContext.BaseDirectory, "click.wav");
            // Moving the file away makes the app's click sound fail to load; the finally block
            // puts it back so later tests find it.
            File.Move(click, click + ".away");
            try
            {
                // The second OK answers the load-failure message. After that, sound_off is not on
                // screen, as the screen with no application bar line shows.
                string output = Run("OK\nOK\ntap sound_off\nhold check\n");
                AssertInOrder(output, Warning, "--- message: \nNie można załadować dzwięku click.wav\n[OK]\n",
                    "--- screen\nKAMIEŃ PAPIER NOŻYCE\nLosuj\nPrzytrzymaj przycisk\n0\nDzwięki są wyłączone\n(nothing to touch: tap sound_off)\n--- screen");
                Assert.Equal(1, Picks(Screens(output).Last()));
                Assert.DoesNotContain("[dźwięk]", output);
                Assert.DoesNotContain("(sound plays", output);
            }
            finally
            {
                File.Move(click + ".away", click);
            }
        }

        [Fact]
        public void OutsideMusic_PausedOnOpenAndResumedOnLeaving()
        {
            string output = Run("OK\nback\n", "--music");
            AssertInOrder(output, Warning + "(music paused)\n--- screen", "(music resumed)\n(the app closed)\n");
            // Three pieces mean exactly one paused line and one resumed line.
            Assert.Equal(3, output.Split("(music").Length);
            // Without the music flag, the app neither pauses nor resumes anything.
            Assert.DoesNotContain("(music", Run("OK\n"));
        }
    }
}
