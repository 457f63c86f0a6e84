/*
 * Checks the cover's sound and music toggles and the integrity check on saved gold. Clicks go
 * through EngineHost, and the results are read back from the button sprites, the music source and
 * PlayerPrefs. Each test brings the game up through TestGame, and Dispose ends it so that the next
 * test starts from a new scene.
 */
using UnityEngine;
using Xunit;

public class CoverTests : System.IDisposable
{
    const string Sound = "UI Root/Cover/Btns/Sound";
    const string Music = "UI Root/Cover/Btns/Music";

    public void Dispose()
    {
        TestGame.End();
    }

    // What the player sees on a button: the sprite of its tweenTarget, which the code sets.
    static string SpriteOf(string path)
    {
        // Walks from the button to its tweenTarget and then to that object's UISprite; a missing
        // object or component ends the test with a NullReferenceException.
        return GameObject.Find(path).GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void SoundAndMusicTogglesFlipTheirSpritesAndAreKept()
    {
        TestGame.Start();
        AudioSource music = MonoSingleton<NGUI_Sound>.instance.m_audioSource;
        Assert.Equal("Cover-SoundOn", SpriteOf(Sound));
        Assert.Equal("Cover-MusicOn", SpriteOf(Music));
        Assert.True(music.isPlaying);

        Assert.True(EngineHost.Click(Sound));
        // Each click is followed by 0.1 s of frames before the sprite and the saved setting are
        // read.
        EngineHost.Run(0.1f);
        Assert.Equal("Cover-SoundOff", SpriteOf(Sound));
        // The fallback is the opposite of the expected value (1 here, 0 further down), so a key
        // that was never written fails the assertion.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundSetting", 1));

        Assert.True(EngineHost.Click(Music));
        EngineHost.Run(0.1f);
        Assert.Equal("Cover-MusicOff", SpriteOf(Music));
        Assert.Equal(0, PlayerPrefs.GetInt("MusicSetting", 1));
        Assert.False(music.isPlaying);

        Assert.True(EngineHost.Click(Music));
        Assert.True(EngineHost.Click(Sound));
        EngineHost.Run(0.1f);
        Assert.Equal("Cover-MusicOn", SpriteOf(Music));
        Assert.Equal("Cover-SoundOn", SpriteOf(Sound));
        Assert.Equal(1, PlayerPrefs.GetInt("MusicSetting", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("SoundSetting", 0));
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void TheSavedSettingsShowOnTheNextStart()
    {
        TestGame.Fresh();
        // Both settings are written after Fresh and before OpenMainScene, so the scene reads them
        // as it is built.
        PlayerPrefs.SetInt("SoundSetting", 0);
        PlayerPrefs.SetInt("MusicSetting", 0);
        TestGame.OpenMainScene();

        Assert.Equal("Cover-SoundOff", SpriteOf(Sound));
        Assert.Equal("Cover-MusicOff", SpriteOf(Music));
        Assert.False(MonoSingleton<NGUI_Sound>.instance.m_audioSource.isPlaying);
    }

    [Fact]
    public void SavedGoldEditedOutsideTheGameReadsAsNone()
    {
        TestGame.Start(("GoldNum", 500));
        Assert.Equal(500, MonoSingleton<GoldNum>.instance.GetGoldNum());

        TestGame.Fresh();
        // EncryptPref saves 500, then a plain PlayerPrefs write of 99999 under the same key name
        // changes the stored value from outside; the game then reads the gold as 0 and logs the
        // cheating line.
        EncryptPref.SaveInt("GoldNum", 500);
        PlayerPrefs.SetInt("GoldNum", 99999);
        TestGame.OpenMainScene();
        Assert.Equal(0, MonoSingleton<GoldNum>.instance.GetGoldNum());
        Assert.Contains(EngineHost.Logs, l => l.Contains("cheating detected"));
    }
}
