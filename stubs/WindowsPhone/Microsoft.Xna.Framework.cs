// Stand-in for the Windows Phone runtime: XNA's dispatcher, timer, sound and music player. This
// machine has no speaker, so a sound that plays writes a line instead.
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Microsoft.Xna.Framework
{
    public static class FrameworkDispatcher
    {
        // Nothing to pump: the stand-in's sounds and music act at once.
        public static void Update()
        {
        }
    }

    public class GameTimer
    {
        Timer timer;

        public TimeSpan UpdateInterval { get; set; }

        public event EventHandler Update;

        public void Start()
        {
            timer = new Timer(state => Update?.Invoke(this, EventArgs.Empty), null, UpdateInterval, UpdateInterval);
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    public class SoundEffect
    {
        readonly TimeSpan duration;

        SoundEffect(TimeSpan duration)
        {
            this.duration = duration;
        }

        // Reads a PCM WAV: the format chunk gives the bytes a second, the data chunk the length.
        public static SoundEffect FromStream(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            string Tag() => Encoding.ASCII.GetString(reader.ReadBytes(4));
            if (Tag() != "RIFF" || reader.ReadInt32() < 4 || Tag() != "WAVE")
                throw new ArgumentException("The stream is not a WAV file.");
            int bytesPerSecond = 0;
            while (stream.Position < stream.Length)
            {
                string tag = Tag();
                int size = reader.ReadInt32();
                if (tag == "fmt ")
                {
                    bool pcm = reader.ReadInt16() == 1;
                    reader.ReadBytes(6);
                    bytesPerSecond = pcm ? reader.ReadInt32() : 0;
                    reader.ReadBytes(size - 12 + size % 2);
                }
                else if (tag == "data" && bytesPerSecond > 0)
                    return new SoundEffect(TimeSpan.FromSeconds((double)size / bytesPerSecond));
                else
                    reader.ReadBytes(size + size % 2);
            }
            throw new ArgumentException("The stream holds no PCM sound.");
        }

        public void Play()
        {
            Console.WriteLine("(sound plays: " + (int)duration.TotalMilliseconds + " ms)");
        }
    }
}

namespace Microsoft.Xna.Framework.Media
{
    // The phone's music player. GameHasControl is false while music from outside the app plays.
    public static class MediaPlayer
    {
        internal static bool OutsideMusicPlaying { get; set; }

        public static bool GameHasControl => !OutsideMusicPlaying;

        public static void Pause()
        {
            OutsideMusicPlaying = false;
            Console.WriteLine("(music paused)");
        }

        public static void Resume()
        {
            OutsideMusicPlaying = true;
            Console.WriteLine("(music resumed)");
        }
    }
}
