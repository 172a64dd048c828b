/*
 * Plays levels through typed commands and checks layout, tilt control, moving parts, countdown,
 * goal, pause and exit against fixed numbers. Each test reaches its level through the base class's
 * level helper, which stops on the frame that loads PlayScene. Timings follow the wait command:
 * after a scene loads, 0.02 seconds is one frame. Time.timeScale is used to check whether play is
 * frozen, and the countdown text starts at "5:0", which is 300 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void level_button_saves_the_level_and_opens_it()
    {
        level("21");
        Assert.Equal("21", PlayerPrefs.GetString("level"));
        Assert.Equal("LEVEL 21", get<Text>("level_txt").text);
        // The level is spawned as a clone named after its number.
        Assert.True(shown("level21(Clone)"));
    }

    [Fact]
    public void level_start_lays_out_walls_background_level_ball_timer_and_mutes()
    {
        PlayerPrefs.SetInt("sound", 1);
        level("1");
        // A 1080x1920 screen under orthographic size 5 is 5.625 wide and 10 high.
        Assert.Equal(new Vector3(5.625f, 10, 1), GameObject.Find("Quad").transform.localScale);
        // The walls are placed along z for top and bottom and along x for the sides, symmetric in
        // x about zero.
        Assert.Equal(1.95f, GameObject.Find("topWall").transform.position.z, 4);
        Assert.Equal(-3.95f, GameObject.Find("bottomWall").transform.position.z, 4);
        Assert.Equal(-2.315625f, GameObject.Find("leftWall").transform.position.x, 4);
        Assert.Equal(2.315625f, GameObject.Find("rightWall").transform.position.x, 4);
        Transform spawned = GameObject.Find("level1(Clone)").transform;
        Assert.Equal("Quad", spawned.parent.gameObject.name);
        Assert.Equal(0.15f, spawned.localScale.x);
        Vector3 ball = GameObject.Find("Sphere").transform.position;
        Assert.Equal(-1.96875f, ball.x, 4);
        Assert.Equal(0.15f, ball.y, 4);
        Assert.Equal(-3.6f, ball.z, 4);
        Assert.Equal("LEVEL 1", get<Text>("level_txt").text);
        Assert.Equal("5:0", get<Text>("timer1").text);
        // A sound pref of 1 set before the level loads already mutes its effects.
        Assert.True(get<AudioSource>("gameoversound").mute);
    }

    [Fact]
    public void tilt_sets_the_velocity_rounded_to_one_decimal_times_seven()
    {
        level("1");
        // 0.36 rounds up to 0.4; 0.04 is inside the dead zone.
        run("tilt 0.36 -0.04", "wait 0.02");
        Vector3 velocity = get<Rigidbody>("Sphere").velocity;
        // The rounded 0.4 times seven gives 2.8.
        Assert.Equal(2.8f, velocity.x, 4);
        Assert.Equal(0f, velocity.z);
    }

    [Fact]
    public void levels_20_and_22_turn_their_rounds()
    {
        // The frame that loads a level turns its rounds too: 51 turns in all.
        level("20");
        run("wait 1");
        // Level 20 turns 0.7 degrees a turn, so 51 turns give 35.7, with rounds 1 and 4 turning
        // opposite ways.
        Assert.Equal(35.7f, GameObject.Find("20round1").transform.eulerAngles.y, 2);
        Assert.Equal(-35.7f, GameObject.Find("20round4").transform.eulerAngles.y, 2);
        level("22");
        run("wait 1");
        // Level 22 moves objects named with 19, at 2 degrees a turn: 51 turns give 102.
        Assert.Equal(102f, GameObject.Find("19round1").transform.eulerAngles.y, 2);
        Assert.Equal(-102f, GameObject.Find("19round3").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void level_21_boxes_go_out_pause_and_come_back()
    {
        level("21");
        run("wait 2");
        Assert.True(GameObject.Find("box1 (17)").transform.position.x < -2.04f);
        Assert.True(GameObject.Find("box1 (19)").transform.position.x > 2.04f);
        // After 2 seconds the outer boxes are past ±2.04, while box 28 sits near -1.05 to one
        // decimal place.
        Assert.Equal(-1.05f, GameObject.Find("box1 (28)").transform.position.x, 1);
        run("wait 1.4");
        // At 3.4 seconds box 17 is still out, which is the pause.
        Assert.True(GameObject.Find("box1 (17)").transform.position.x < -2.04f);
        run("wait 1.8");
        // By 5.2 seconds box 17 is back inside -1.6.
        Assert.True(GameObject.Find("box1 (17)").transform.position.x > -1.6f);
        Assert.Equal(0.55f, GameObject.Find("box1 (27)").transform.position.x, 1);
    }

    [Fact]
    public void countdown_shows_m_s_and_ends_in_game_over()
    {
        level("1");
        run("wait 65");
        // After 65 seconds, 235 seconds remain, shown as 3:55 with unpadded seconds.
        Assert.Equal("3:55", get<Text>("timer1").text);
        run("wait 234.4");
        // With 0.6 seconds left the text reads 0:1, and play is not yet frozen.
        Assert.Equal("0:1", get<Text>("timer1").text);
        Assert.Equal(1, Time.timeScale);
        run("wait 0.6", "wait 1");
        Assert.Equal("0:0", get<Text>("timer1").text);
        // Only when the clock runs out does time freeze, the game-over panel open and the
        // game-over sound play once.
        Assert.Equal(0, Time.timeScale);
        Assert.True(shown("gameoverview"));
        Assert.Equal(1, get<AudioSource>("gameoversound").plays);
        run("click btngovplayagainaction", "wait 0.02");
        // Play again resets the text to 5:0 within one frame.
        Assert.Equal("5:0", get<Text>("timer1").text);
        Assert.Equal("LEVEL 1", get<Text>("level_txt").text);
        // A second full 300-second countdown runs before the game-over panel's main-menu button is
        // clicked.
        run("wait 300", "click btngovmainmenu", "wait 0.6");
        Assert.Equal("StartScene", scene);
    }

    [Fact]
    public void goal_stops_the_countdown_and_plays_the_completion_sound()
    {
        level("1");
        run("wait 1", "goal");
        string time = get<Text>("timer1").text;
        run("wait 2");
        // Two more seconds leave the text unchanged, so reaching the goal has stopped the
        // countdown.
        Assert.Equal(time, get<Text>("timer1").text);
        Assert.Equal(1, get<AudioSource>("gamecompletesound").plays);
        run("click btnpvrestartaction", "wait 0.02", "wait 1");
        // Restart starts the countdown again, so one second later it reads 4:59.
        Assert.Equal("4:59", get<Text>("timer1").text);
    }

    [Fact]
    public void pause_freezes_time_and_resumes_restarts_or_leaves()
    {
        PlayerPrefs.SetInt("sound", 1);
        level("1");
        run("wait 1", "click btnpauseaction", "wait 1");
        Assert.Equal(0, Time.timeScale);
        // A second spent paused does not tick the clock down from 4:59.
        Assert.Equal("4:59", get<Text>("timer1").text);
        Assert.Equal("soundoff", get<Image>("btnpvsound").sprite.name);
        Assert.Equal("soundon", get<Image>("btnpvmusic").sprite.name);
        run("click btnpvresumeaction");
        Assert.False(shown("paeuseview"));
        Assert.Equal(1, Time.timeScale);
        run("wait 1", "click btnpvrestartaction", "wait 0.02");
        // Restart puts the clock back to 5:0 within a frame.
        Assert.Equal("5:0", get<Text>("timer1").text);
        run("click btnpauseaction", "click btnpvmainmenu", "wait 0.6");
        Assert.Equal("StartScene", scene);
    }

    [Fact]
    public void back_key_opens_the_exit_panel_which_goes_on_or_leaves()
    {
        level("1");
        run("key Escape", "wait 0.02");
        Assert.True(shown("exitview"));
        // The exit panel freezes play, and close, continue and exit each bring the time scale back
        // to 1.
        Assert.Equal(0, Time.timeScale);
        run("click btnevcloseaction");
        Assert.Equal(1, Time.timeScale);
        run("key Escape", "wait 0.02", "click btnevcontineueaction");
        Assert.False(shown("exitview"));
        Assert.Equal(1, Time.timeScale);
        run("key Escape", "wait 0.02", "click btnevexit", "wait 0.6");
        // Exiting from a level returns to the level menu, not the start menu.
        Assert.Equal("LevelScene", scene);
        Assert.Equal(1, Time.timeScale);
    }
}
