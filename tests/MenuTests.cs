/*
 * Drives the start menu through typed commands and checks the scene, prefs, icons, audio mute and
 * play counts, panels, quitting, opened URLs and the share output. Each test starts from the fresh
 * launch that the base constructor makes. Every test but the splash one first waits 2.1 seconds to
 * get past the two-second splash. A music or sound pref of 1 means off: it shows the soundoff icon
 * and mutes the matching sources.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void splash_opens_the_menu_after_two_seconds()
    {
        run("wait 1.9");
        // At 1.9 seconds the splash is still up, and by 2.1 it has given way, so the switch falls
        // between the two.
        Assert.Equal("SpleshScene", scene);
        run("wait 0.2");
        Assert.Equal("StartScene", scene);
    }

    [Fact]
    public void play_clicks_then_opens_the_level_menu()
    {
        run("wait 2.1", "click play", "wait 0.4");
        // The click sound plays at once, but the scene only changes between 0.4 and 0.6 seconds
        // after the click.
        Assert.Equal(1, get<AudioSource>("btnsound").plays);
        Assert.Equal("StartScene", scene);
        run("wait 0.2");
        Assert.Equal("LevelScene", scene);
    }

    [Fact]
    public void settings_panel_shows_the_prefs_and_closes()
    {
        PlayerPrefs.SetInt("music", 1);
        run("wait 2.1", "click setting");
        Assert.True(shown("settingview"));
        // Sound was never set and so reads 0, which shows soundon, while music was set to 1 and
        // shows soundoff.
        Assert.Equal("soundon", get<Image>("btnsvsound").sprite.name);
        Assert.Equal("soundoff", get<Image>("btnsvmusic").sprite.name);
        run("click btnsvcloseaction");
        Assert.False(shown("settingview"));
    }

    [Fact]
    public void music_switch_flips_pref_icon_and_track_in_both_scenes()
    {
        run("wait 2.1", "click btnmusicaction");
        // The pref starts at 0 on a fresh install, so one click turns it to 1 and mutes the menu's
        // bgsound.
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal("soundoff", get<Image>("btnsvmusic").sprite.name);
        Assert.True(get<AudioSource>("bgsound").mute);
        level("1");
        run("click btnmusicaction");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal("soundon", get<Image>("btnpvmusic").sprite.name);
        // The static StartScene.bgsound still points at the menu's track while the level is open,
        // so the level's switch unmutes that track too.
        Assert.False(StartScene.bgsound.GetComponent<AudioSource>().mute);
        // Switched off again, the menu's new track starts muted.
        run("click btnmusicaction", "click btnpvmainmenu", "wait 0.6");
        Assert.True(get<AudioSource>("bgsound").mute);
    }

    [Fact]
    public void sound_switch_flips_pref_icon_and_effects_in_both_scenes()
    {
        run("wait 2.1", "click btnsoundaction");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundoff", get<Image>("btnsvsound").sprite.name);
        Assert.True(get<AudioSource>("btnsound").mute);
        level("1");
        string[] effects = { "btnsound", "gamecompletesound", "gameoversound", "starsound" };
        Assert.All(effects, name => Assert.True(get<AudioSource>(name).mute));
        run("click btnsoundaction");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundon", get<Image>("btnpvsound").sprite.name);
        Assert.All(effects, name => Assert.False(get<AudioSource>(name).mute));
    }

    [Fact]
    public void back_key_opens_the_exit_dialog_which_closes_or_quits()
    {
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        // The extra 0.02-second frame is needed because the key press only opens the dialog on the
        // next frame.
        run("wait 2.1", "key Escape", "wait 0.02");
        Assert.True(shown("exitview"));
        run("click evclosebbtnaction");
        Assert.False(shown("exitview"));
        run("click evexitbtnaction");
        // The handler is removed before the assert, so the static quitting event does not carry it
        // into later tests even when this one fails.
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void rate_and_more_open_the_store_pages()
    {
        run("wait 2.1", "click rate", "click more", "wait 0.6");
        // The two most recent URLs are checked in click order: rate first, then more.
        Assert.Contains("/store/apps/details?id=", Application.openedURLs[^2]);
        Assert.Contains("/store/apps/developer?id=", Application.openedURLs[^1]);
    }

    [Fact]
    public void our_apps_panel_opens_and_closes()
    {
        run("wait 2.1", "click ourapp", "wait 0.6");
        Assert.True(shown("ourappview"));
        run("click btnovclose");
        Assert.False(shown("ourappview"));
    }

    [Fact]
    public void share_saves_a_png_and_starts_the_share_intent()
    {
        // A new temp folder guarantees that the saved screenshot is the only PNG there, which the
        // Assert.Single below depends on.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        run("wait 2.1", "click share", "wait 0.6");
        // Console output is restored before any assert, so a failing check does not leave it
        // redirected for other tests.
        Console.SetOut(console);
        string path = Assert.Single(Directory.GetFiles(Application.persistentDataPath, "*.png"));
        byte[] png = File.ReadAllBytes(path);
        // The file must start with the PNG signature rather than just have the .png extension.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
        Assert.Contains("startActivity android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(image/png)", output.ToString());
        Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, ", output.ToString());
        // The screenshot itself is attached.
        Assert.Contains("putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + path + "))", output.ToString());
        Assert.True(get<GUITexture>("StartScene").enabled);
    }
}
