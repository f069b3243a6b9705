// Stand-in for the phone's Android side: Unity's activity, the app's Java plug-in
// (com.solrevex.whistle.Helper) with its listening service, the microphone, the speaker, the
// vibrator and the music folder. The device parts print one line of what they do.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly UnityPlayerActivity currentActivity = new UnityPlayerActivity();
    }

    public class UnityPlayerActivity
    {
        /// <summary>Sends the app to the background.</summary>
        public bool moveTaskToBack(bool nonRoot)
        {
            PlayerLoop.Pause(true);
            return true;
        }
    }
}

namespace com.solrevex.whistle
{
    public class Helper
    {
        private static bool serviceRunning;
        private string[] songs = new string[0];

        /// <summary>The phone's music folder: WHISTLE_MUSIC, else music.</summary>
        public static string MusicFolder { get { return Environment.GetEnvironmentVariable("WHISTLE_MUSIC") ?? "music"; } }

        /// <summary>Reads the phone's songs: the music folder's .wav files, in name order.</summary>
        public void InitSounds(object context, object activity)
        {
            songs = Directory.Exists(MusicFolder)
                ? Directory.GetFiles(MusicFolder, "*.wav").OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
        }

        public int getSongList() { return songs.Length; }
        public string getName(int index) { return Path.GetFileNameWithoutExtension(songs[index]); }
        public string getDate(int index) { return File.GetLastWriteTime(songs[index]).ToString("yyyy-MM-dd"); }

        /// <summary>The song's length in ms, from its WAV header.</summary>
        public long getTime(int index)
        {
            using (var reader = new BinaryReader(File.OpenRead(songs[index])))
            {
                reader.ReadBytes(12);
                long byteRate = 0;
                while (reader.BaseStream.Length - reader.BaseStream.Position >= 8)
                {
                    string id = new string(reader.ReadChars(4));
                    uint size = reader.ReadUInt32();
                    if (id == "data") return size * 1000L / byteRate;
                    if (id == "fmt ")
                    {
                        reader.ReadBytes(8);
                        byteRate = reader.ReadUInt32();
                        size -= 12;
                    }
                    reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
                }
                return 0;
            }
        }

        public void PlaySound(int index) { Console.WriteLine("speaker: plays song " + getName(index)); }
        public void playSound(int index) { Console.WriteLine("speaker: plays built-in sound " + index); }

        /// <summary>Stores the chosen song where SoundSettings reads it.</summary>
        public void SaveSound(int index)
        {
            int length = (int)getTime(index);
            PlayerPrefs.SetString("songName", getName(index));
            PlayerPrefs.SetInt("songDur", length);
            PlayerPrefs.SetInt("currentDur", PlayerPrefs.GetInt("soundState5sec", 0) == 0 ? Math.Min(length, 5000) : length);
        }

        public void On() { serviceRunning = true; Console.WriteLine("service: listens for a whistle"); }
        public void Off() { serviceRunning = false; Console.WriteLine("service: stopped"); }
        public bool isMyServiceRunning() { return serviceRunning; }

        /// <summary>
        /// The microphone heard a whistle: while the service runs, it counts it and plays the alert
        /// from the stored choices.
        /// </summary>
        public static void WhistleHeard()
        {
            if (!serviceRunning) return;
            PlayerPrefs.SetInt("DetectCountForSession", PlayerPrefs.GetInt("DetectCountForSession", 0) + 1);
            string volume = PlayerPrefs.GetInt("VolumeOn", 1) == 1 ? " at " + Math.Round(PlayerPrefs.GetFloat("Volume", 1f) * 100) + "%" : "";
            if (PlayerPrefs.GetInt("soundState", 0) == 1)
                Console.WriteLine("speaker: plays song " + PlayerPrefs.GetString("songName") + " for " + PlayerPrefs.GetInt("currentDur") + " ms" + volume);
            else
                Console.WriteLine("speaker: plays built-in sound " + PlayerPrefs.GetInt("SoundIndex", 1) + volume);
            if (PlayerPrefs.GetInt("vibrate", 1) == 2) Console.WriteLine("vibrator: pattern " + PlayerPrefs.GetInt("VibrationIndex", 0));
        }
    }
}
