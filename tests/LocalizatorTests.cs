/*
 * Checks that text lookup follows the phone's UI language, is uppercased, falls back to English
 * and gives an empty string for unknown keys. Turns off parallel test runs, because these tests
 * swap the process-wide console, environment variables and culture.
 */
using System.Globalization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LocalizatorTests
{
    [Fact]
    public void TextFollowsThePhoneLanguageUppercasedWithEnglishAsFallback()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        Assert.Equal("ЗВУКИ", Localizator.GetTextValue("BtnSounds"));
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        Assert.Equal("SOUNDS", Localizator.GetTextValue("BtnSounds"));
        // An unknown key yields an empty string rather than null or an exception.
        Assert.Equal("", Localizator.GetTextValue("NoSuchKey"));
    }
}
