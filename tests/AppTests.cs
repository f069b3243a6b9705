/*
 * Drives the app through its start and command entry points, then reads the screen back to check
 * the results. Output is captured by temporarily swapping the console writer, and each check of
 * the screen runs the "show" command and matches lines by their first word. Each test gets a fresh
 * temporary prefs file and music folder through environment variables, and the UI culture is reset
 * to en-US. Several tests call Start again to check what a restart keeps in prefs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job through the scene that the start builds, driven by the start's commands, on a phone of
/// its own: a new prefs file and music folder.
/// </summary>
public class AppTests
{
    /// <summary>
    /// Taps the start button twice: the first tap only asks for the microphone permission and the
    /// second starts the service. The wait of 1.1 lets the loading overlay finish.
    /// </summary>
    static readonly string[] serviceOn = { "tap StartButton", "tap StartButton", "wait 1.1" };
    static readonly string[] soundPanel = { "tap OptionsButton", "tap SoundButton" };
    /// <summary>
    /// Path of the music folder in the current temp directory; MakeSongs writes into it.
    /// </summary>
    string music;

    /// <summary>
    /// Runs before every test, so no test sees another's prefs, songs or culture.
    /// </summary>
    public AppTests()
    {
        NewPhone();
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
    }

    /// <summary>
    /// Points both environment variables at a new temp folder. RatePromptAfterThreeWhistles calls
    /// it mid-test so its second scenario starts from empty prefs.
    /// </summary>
    void NewPhone()
    {
        string dir = Directory.CreateTempSubdirectory("whistle").FullName;
        music = Path.Combine(dir, "music");
        Environment.SetEnvironmentVariable("WHISTLE_PREFS", Path.Combine(dir, "prefs.txt"));
        Environment.SetEnvironmentVariable("WHISTLE_MUSIC", music);
    }

    /// <summary>WAV songs of 1000 bytes a second, named song00, song01 and so on.</summary>
    void MakeSongs(int count, int seconds)
    {
        Directory.CreateDirectory(music);
        for (int i = 0; i < count; i++)
        {
            // The two-digit name means songs sort by index, for example song00 through song34 for
            // 35 songs.
            using var writer = new BinaryWriter(File.Create(Path.Combine(music, $"song{i:00}.wav")));
            writer.Write("RIFF".ToCharArray());
            // The RIFF size is 36 plus the data length, so a 10-second song writes 10036.
            writer.Write(36 + seconds * 1000);
            writer.Write("WAVEfmt ".ToCharArray());
            foreach (int value in new[] { 16, 0x10001, 1000, 1000, 0x80001 }) writer.Write(value);
            writer.Write("data".ToCharArray());
            writer.Write(seconds * 1000);
            // The sample data is all zeros; only the length matters for the durations the app
            // reads.
            writer.Write(new byte[seconds * 1000]);
        }
    }

    static string Start(params string[] commands)
    {
        // Returns the output of App.Start followed by the output of each command, as one string.
        return Capture(App.Start) + Run(commands);
    }

    static string Run(params string[] commands)
    {
        return Capture(() => { foreach (string command in commands) App.Do(command); });
    }

    static string Capture(Action action)
    {
        // The console writer is process-wide, which is one reason tests must not run in parallel.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>The screen's lines whose object has that name.</summary>
    static string[] Lines(string name)
    {
        // Each line is trimmed before its first space-separated word is compared, so indented
        // children still match. An absent object yields an empty array.
        return Run("show").Split('\n').Select(l => l.Trim()).Where(l => l.Split(' ')[0] == name).ToArray();
    }

    /// <summary>
    /// Returns null when the object is not on screen, which is what Assert.Null checks for.
    /// </summary>
    static string Line(string name) { return Lines(name).FirstOrDefault(); }

    /// <summary>
    /// The default of -1 tells a missing key apart from a stored 0.
    /// </summary>
    static int Pref(string key) { return PlayerPrefs.GetInt(key, -1); }

    [Fact]
    public void ServiceStartsOnceTheMicrophoneIsAllowedAndStops()
    {
        Assert.Contains("permission: RECORD_AUDIO allowed", Start("tap StartButton"));
        Assert.Equal("StartButton", Line("StartButton"));
        Run("tap StartButton");
        Assert.Equal("StartButton (not interactable)", Line("StartButton"));
        Assert.NotNull(Line("Loading"));
        Run("wait 1.1");
        Assert.Null(Line("Loading"));
        Assert.StartsWith("Btn1 \"ACTIVE\"", Line("Btn1"));
        Assert.StartsWith("Btn2 \"INACTIVE\"", Line("Btn2"));
        // onOff is 2 while the service runs and 1 after it stops.
        Assert.Equal(2, Pref("onOff"));
        Assert.Contains("service: stopped", Run("tap StartButton"));
        Assert.StartsWith("Btn1 \"INACTIVE\"", Line("Btn1"));
        Assert.Equal(1, Pref("onOff"));
    }

    [Fact]
    public void OptionsOpenOneLayerAtATimeAndTheHintStopsForGood()
    {
        Start();
        // The hint animation shows on the first start. After options have been opened and closed,
        // the restart at the end shows the sprite without it.
        Assert.Equal("OptionsButton sprite OptionsOn (animating)", Line("OptionsButton"));
        Run("tap OptionsButton", "tap VolumeButton");
        Assert.Equal("OptionsButton sprite OptionsOff", Line("OptionsButton"));
        Assert.NotNull(Line("VolumeLayer"));
        Run("tap SoundButton");
        Assert.Null(Line("VolumeLayer"));
        Assert.NotNull(Line("SoundLayer"));
        Run("tap VibroButton");
        Assert.Null(Line("SoundLayer"));
        Assert.NotNull(Line("VibroLayer"));
        Run("tap OptionsButton");
        Assert.Null(Line("Options"));
        Assert.Null(Line("VibroLayer"));
        Start();
        Assert.Equal("OptionsButton sprite OptionsOn", Line("OptionsButton"));
    }

    [Fact]
    public void BackKeyOpensTheExitDialog()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        // The wait of 0.1 gives the dialog time to fill in its German text before it is read.
        Start("back", "wait 0.1");
        Assert.StartsWith("Minimize \"APP AUSBLENDEN\"", Line("Minimize"));
        Run("tap ExitX");
        Assert.Null(Line("ExitDialog"));
        Run("back", "tap Minimize");
        // Minimizing writes UnityActive 0, resuming writes 1, and closing stops the player loop
        // and writes 0 again.
        Assert.Equal(0, Pref("UnityActive"));
        Run("resume");
        Assert.Equal(1, Pref("UnityActive"));
        Run("back", "tap CloseApp");
        Assert.False(PlayerLoop.running);
        Assert.Equal(0, Pref("UnityActive"));
    }

    [Fact]
    public void RatePromptAfterThreeWhistles()
    {
        Start(serviceOn);
        // Two whistles are not enough; the stars appear on the third.
        Run("whistle", "whistle");
        Assert.Null(Line("Stars"));
        Run("whistle");
        Assert.NotNull(Line("Stars"));
        Assert.Contains("opens https://play.google.com/store/apps/details?id=com.solrevex.whistle\n", Run("tap Star4"));
        Assert.NotNull(Line("Thanks"));
        // Four stars open the store page and store rateWindow as 1. Three stars lead to the
        // comment form instead.
        Assert.Equal(1, Pref("rateWindow"));

        NewPhone();
        Start(serviceOn);
        Run("whistle", "whistle", "whistle", "tap Star3");
        Assert.NotNull(Line("Comment"));
        Run("tap Send");
        Assert.EndsWith("(animating)", Line("Comment"));
        // Sending animates the comment away; after 1.1 s it is gone and the thanks panel shows.
        Run("wait 1.1");
        Assert.Null(Line("Comment"));
        Assert.NotNull(Line("Thanks"));
        Run("tap ThanksX");
        Assert.Null(Line("RateWindow"));
    }

    [Fact]
    public void FreeSoundAndALockedOneUnlockedByAnAd()
    {
        Start(soundPanel);
        Run("tap Sound2");
        Assert.Equal(2, Pref("SoundIndex"));
        // The selected sound is drawn at full brightness (1.000) and the others are dimmed
        // (0.698).
        Assert.Contains("RGBA(1.000", Line("Sound2"));
        Assert.Contains("RGBA(0.698", Line("Sound1"));
        Run("tap Sound4");
        Assert.NotNull(Line("AdsDialog"));
        // Declining the ad leaves the selection at 2. Accepting unlocks Sound4, but it still takes
        // another tap to select it.
        Run("tap AdsNo");
        Assert.Null(Line("AdsDialog"));
        Assert.Equal(2, Pref("SoundIndex"));
        Run("tap Sound4");
        Assert.Contains("ads: rewarded video shown", Run("tap AdsYes"));
        Run("tap Sound4");
        Assert.Equal(4, Pref("SoundIndex"));
        Assert.Contains("RGBA(1.000", Line("Sound4"));
        Assert.Contains("RGBA(0.698", Line("Sound2"));
    }

    [Fact]
    public void VibrationTappedAgainGoesBackToNone()
    {
        Start("tap OptionsButton", "tap VibroButton", "tap Vibro1");
        Assert.Equal((2, 1), (Pref("vibrate"), Pref("VibrationIndex")));
        Assert.Contains("RGBA(1.000", Line("Vibro1"));
        // Tapping the selected vibration again returns to index 0 and stores vibrate as 1.
        Run("tap Vibro1");
        Assert.Equal((1, 0), (Pref("vibrate"), Pref("VibrationIndex")));
        Assert.Contains("RGBA(1.000", Line("Vibro0"));
        Run("tap Vibro2", "tap AdsYes", "tap Vibro2");
        Assert.Equal((2, 2), (Pref("vibrate"), Pref("VibrationIndex")));
    }

    [Fact]
    public void MelodyIsChosenFromThePhonesSongs()
    {
        // 35 songs of 10 s each, so songDur is 10000 ms and more rows exist than the first page of
        // 30 shows.
        MakeSongs(35, 10);
        Start(soundPanel);
        Run("tap YourMelody");
        Assert.NotNull(Line("AdsDialog"));
        Run("tap AdsYes", "tap YourMelody");
        Assert.NotNull(Line("SoundSettings"));
        Assert.NotNull(Line("Back"));
        Assert.Null(Line("OptionsButton"));
        // The first ChangeMelody tap only asks for storage permission and opens no list.
        Assert.Contains("permission: READ_EXTERNAL_STORAGE allowed", Run("tap ChangeMelody"));
        Assert.Null(Line("SoundChose"));
        Run("tap ChangeMelody");
        Assert.Equal(30, Lines("SongRow").Length);
        Run("tap ShowMore");
        Assert.Equal(35, Lines("SongRow").Length);
        Assert.Null(Line("ShowMore"));
        // The row and save numbers here are one above the file's two-digit number: row 34 plays
        // song33, and save 2 picks song01.
        Assert.Contains("speaker: plays song song33", Run("tap SongRow 34"));
        Assert.Contains("ads: interstitial shown", Run("tap SongSave 2"));
        Assert.Null(Line("SoundChose"));
        Assert.StartsWith("SongName \"song01\"", Line("SongName"));
        // Saving song01 stores its full 10000 ms length and a play time of 5000 ms.
        Assert.Equal((10000, 5000), (Pref("songDur"), Pref("currentDur")));
        Run("tap ChangeMelody");
        Assert.Equal(30, Lines("SongRow").Length);
        // The first Back leaves the song list and the second leaves the settings, bringing back
        // the options button.
        Run("tap Back", "tap Back");
        Assert.NotNull(Line("SoundMain"));
        Assert.Null(Line("Back"));
        Assert.NotNull(Line("OptionsButton"));
    }

    /// <summary>A chosen 10-second song with a play time of 3 s, and the settings panel open.</summary>
    static void OpenSoundSettings()
    {
        // With this key set to 1, tapping YourMelody opens the settings directly, without the ad
        // dialog that MelodyIsChosenFromThePhonesSongs has to accept.
        PlayerPrefs.SetInt("SoundADIndex7", 1);
        PlayerPrefs.SetString("songName", "song00");
        PlayerPrefs.SetInt("songDur", 10000);
        PlayerPrefs.SetInt("currentDur", 3000);
        Start(soundPanel);
        Run("tap YourMelody");
    }

    [Fact]
    public void PlayTimeWithTheFiveSecondLimitAndBothSwitches()
    {
        OpenSoundSettings();
        Assert.StartsWith("Time \"3 sec\"", Line("Time"));
        Assert.Equal("PlayTime value 0.30", Line("PlayTime"));
        // The slider is a fraction of songDur: 0.8 of 10000 is 8000. With the limit on, this is
        // cut to 5000, so the slider snaps back to 0.50.
        Run("slide PlayTime 0.8");
        Assert.Equal(5000, Pref("currentDur"));
        Assert.StartsWith("Time \"5 sec\"", Line("Time"));
        Assert.Equal("PlayTime value 0.50", Line("PlayTime"));
        Run("tap LimitSwitch", "slide PlayTime 0.8");
        Assert.StartsWith("LimitSwitch \"OFF\"", Line("LimitSwitch"));
        Assert.Equal(8000, Pref("currentDur"));
        Run("tap LimitSwitch");
        // Turning the limit back on cuts the stored 8000 down to 5000 straight away.
        Assert.Equal(5000, Pref("currentDur"));
        Assert.Equal("PlayTime value 0.50", Line("PlayTime"));
        Assert.StartsWith("SoundSwitch \"OFF\"", Line("SoundSwitch"));
        Run("tap SoundSwitch");
        Assert.Equal(1, Pref("soundState"));
        Assert.StartsWith("SoundSwitch \"ON\"", Line("SoundSwitch"));
        // A song length that is not whole hundreds of ms: the next frame keeps the dragged time.
        PlayerPrefs.SetInt("songDur", 9950);
        // 0.3 of 9950 is 2985, and that value is stored as is.
        Run("slide PlayTime 0.3");
        Assert.Equal(2985, Pref("currentDur"));
    }

    [Fact]
    public void PlayTimeOfExactlyFiveSecondsIsStored()
    {
        OpenSoundSettings();
        // 0.5 of 10000 is exactly at the limit and is kept as 5000.
        Run("slide PlayTime 0.5");
        Assert.Equal(5000, Pref("currentDur"));
        Assert.StartsWith("Time \"5 sec\"", Line("Time"));
    }

    [Fact]
    public void SongNameFallbackStaysLocalized()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        PlayerPrefs.SetInt("SoundADIndex7", 1);
        Start(soundPanel);
        // With no songName stored, the label falls back to the Russian "no melody chosen" text.
        Run("tap YourMelody", "wait 0.1");
        Assert.StartsWith("SongName \"МЕЛОДИЯ НЕ ВЫБРАНА\"", Line("SongName"));
    }

    [Fact]
    public void VolumePercentAndItsSwitch()
    {
        Start("tap OptionsButton", "tap VolumeButton");
        Assert.StartsWith("Percent \"100%\"", Line("Percent"));
        Run("slide Volume 0.456");
        // 0.456 is shown rounded to 46%, while the stored float keeps the exact value.
        Assert.StartsWith("Percent \"46%\"", Line("Percent"));
        Assert.Equal(0.456f, PlayerPrefs.GetFloat("Volume"));
        Run("tap AutoChange");
        Assert.Equal(0, Pref("VolumeOn"));
        Assert.StartsWith("AutoChange \"OFF\"", Line("AutoChange"));
    }

    [Fact]
    public void PrivacyConsentIsKeptAcrossARestart()
    {
        // Accept does nothing until Agree is toggled. After the toggle, Accept animates and Agree
        // stops animating.
        Assert.Contains("Accept is not interactable", Start("tap Accept"));
        Assert.Contains("opens http://privacy-policy.example/", Run("tap ReadPP"));
        Run("toggle Agree");
        Assert.Equal("Accept \"ACCEPT\" RGBA(0.196, 0.196, 0.196, 1.000) (animating)", Line("Accept"));
        Assert.DoesNotContain("(animating)", Line("Agree"));
        Run("tap Accept");
        Assert.Null(Line("Privacy"));
        // The consent is in prefs, so the restart shows no privacy panel.
        Start();
        Assert.Null(Line("Privacy"));
    }

    [Fact]
    public void RussianOnARussianPhone()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Start();
        Assert.StartsWith("Status \"СОСТОЯНИЕ\"", Line("Status"));
        Assert.StartsWith("Btn1 \"ВЫКЛЮЧЕНО\"", Line("Btn1"));
    }

    [Fact]
    public void HasGameUnlocksOnce()
    {
        PlayerPrefs.SetInt("HasGame", 1);
        Start(soundPanel);
        Run("tap Sound6");
        Assert.Null(Line("AdsDialog"));
        // HasGame 1 unlocks Sound6 without an ad and is then set to 2, so it does not unlock
        // another sound.
        Assert.Equal((6, 2), (Pref("SoundIndex"), Pref("HasGame")));
    }

    [Fact]
    public void ClapPanelOpensThenLeadsToTheStore()
    {
        // The first tap opens the clap panel, and only a tap while the panel is open opens the
        // store. Closing it resets this.
        Assert.DoesNotContain("opens", Start("tap ClapOpen"));
        Assert.Contains("opens https://play.google.com/store/apps/details?id=com.solrevex.whistleclap", Run("tap ClapOpen"));
        Assert.DoesNotContain("opens", Run("tap ClapClose", "tap ClapOpen"));
    }
}
