/*
 * Drives the game end to end through Program.Start, Program.Open and Program.Run, which take text
 * commands such as tap, touch, wait, rpm and enter and return what the game reported. Tests then
 * check that text, scene objects and shared static state such as Time.timeScale,
 * AudioListener.volume and PlayerPrefs. The constructor gives each test a fresh temporary working
 * directory, and Dispose restores the old one and deletes the folder with its saved prefs. Tests
 * run one at a time because the working directory and this static state belong to the whole
 * process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests of each part of the game, played through the example's scenes and typed commands,
/// in a folder of its own so that PlayerPrefs.txt starts empty.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Kept so Dispose can return to the runner's directory before the temporary one is deleted.
    /// </summary>
    readonly string home = Directory.GetCurrentDirectory();
    /// <summary>
    /// Created anew for each test instance, so a PlayerPrefs.txt written by one test is gone before
    /// the next.
    /// </summary>
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Relative paths used by the game, PlayerPrefs.txt included, now resolve inside the fresh
    /// folder.
    /// </summary>
    public GameTests() => Directory.SetCurrentDirectory(folder);

    public void Dispose()
    {
        // Restoring first moves the process out of the folder that the next line deletes
        // recursively.
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Tests assert on substrings of the returned text rather than on exact output.
    /// </summary>
    static string Run(string command) => Program.Run(command);

    /// <summary>
    /// If no object has that name, GetComponent is called on null and throws, so tests that expect
    /// absence use GameObject.Find directly.
    /// </summary>
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Looked up again on every use, so after a scene load it returns whatever object is named
    /// brain at that moment.
    /// </summary>
    static BrainScript Brain => Find<BrainScript>("brain");

    /// <summary>Car 2 in the car picker, then map 3 in the track picker.</summary>
    static void Race()
    {
        // Starting from cars skips the earlier menus; the driving tests rely on the track scene
        // asserted below and on Car2(Clone).
        Program.Start("cars");
        Run("tap 450 300");
        Assert.Contains("scene 7 track3", Run("tap 470 200"));
    }

    [Fact]
    public void Splash_tap_loads_the_menu()
    {
        Assert.Contains("scene 0 splash", Program.Start());
        Assert.Contains("scene 1 menu", Run("tap 100 600"));
    }

    [Fact]
    public void Main_menu_plays_opens_the_store_sets_options_shows_help_and_quits()
    {
        Program.Start("menu");
        MainMenu2 menu = Find<MainMenu2>("menu");
        // This tap reports a store link in the output instead of loading a scene.
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.game&hl=en", Run("tap 50 560"));
        // The menu's window field becomes 1 here and 2 after the tap at (800, 550), and returns to
        // 0 after each back tap.
        Run("tap 650 400");
        Assert.Equal(1, menu.window);
        Run("tap 495 585");
        Assert.Equal(0.5f, AudioListener.volume, 0.001f);
        Run("tap 400 100");
        Run("wait 0.1");
        Assert.Equal(QualityLevel.Good, QualitySettings.currentLevel);
        // The good toggle reading True matches the quality level just set.
        Assert.Contains("Toggle good \"\" (312, 42, 300, 216) True", Run("look"));
        Run("tap 400 400");
        Run("wait 0.1");
        Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
        Run("tap 50 590");
        Assert.Equal(0, menu.window);
        Run("tap 800 550");
        Assert.Equal(2, menu.window);
        Run("tap 50 50");
        Assert.Equal(0, menu.window);
        // Quit is only reported, so the next tap still loads the modes scene.
        Assert.Contains("quit", Run("tap 930 30"));
        Assert.Contains("scene 2 modes", Run("tap 560 100"));
    }

    [Fact]
    public void Mode_menu_first_map_sets_type_second_opens_the_store_back_goes_to_the_menu()
    {
        Program.Start("modes");
        Assert.Contains("scene 3 cars", Run("tap 200 300"));
        Assert.Equal(1, Brain.type);
        Run("tap 50 590");
        // One tap has two effects, so the store link and the scene load are both checked in the
        // same output.
        string said = Run("tap 700 300");
        Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en", said);
        Assert.Contains("scene 3 cars", said);
        // Back from cars returns to modes, and back again returns to the menu.
        Run("tap 50 590");
        Assert.Contains("scene 1 menu", Run("tap 50 590"));
    }

    [Fact]
    public void Car_selection_stores_the_car_and_loads_the_track_picker_except_car_4()
    {
        Program.Start("cars");
        // Car 4 is stored in the brain but no scene loads.
        Assert.DoesNotContain("scene", Run("tap 900 300"));
        Assert.Equal(4, Brain.selectedPlayerCar);
        Assert.Contains("scene 4 maps", Run("tap 450 300"));
        Assert.Equal(2, Brain.selectedPlayerCar);
        Run("tap 50 590");
        Assert.Contains("scene 2 modes", Run("tap 50 590"));
    }

    [Fact]
    public void Garage_shows_the_brains_car_swaps_previews_and_moves_on()
    {
        Program.Start("cars");
        Run("tap 450 300");
        // Opening the garage shows Preview2, so the car picked earlier is kept in the brain across
        // Open.
        Program.Open("garage");
        Assert.Equal(new Vector3(1418.556f, 360.4108f, 1478.139f), GameObject.Find("Preview2(Clone)").transform.position);
        // This tap destroys Preview2, spawns Preview1 and stores car 1.
        Run("tap 800 60");
        Assert.Null(GameObject.Find("Preview2(Clone)"));
        Assert.Equal(new Vector3(1419.285f, 361.318f, 1477.199f), GameObject.Find("Preview1(Clone)").transform.position);
        Assert.Equal(1, Brain.selectedPlayerCar);
        Assert.Contains("scene 4 maps", Run("tap 840 590"));
        Assert.Contains("Box sloadscr", Run("look"));
        Program.Open("garage");
        Assert.Contains("scene 1 menu", Run("tap 100 590"));
    }

    [Fact]
    public void Character_carousel_wraps_at_both_ends()
    {
        Program.Start("persons");
        // Each check follows a wait because the preview appears only after time passes.
        Run("wait 0.3");
        Assert.Equal("Person0(Clone)", GameObject.FindWithTag("Player").name);
        // Stepping left from Person0 removes it at once and, after the wait, shows Person15, so
        // the carousel wraps.
        Run("tap 265 335");
        Assert.Null(GameObject.FindWithTag("Player"));
        Run("wait 0.3");
        Assert.Equal("Person15(Clone)", GameObject.FindWithTag("Player").name);
        Run("tap 700 335");
        Run("wait 0.3");
        // FindWithTag returns one object, so the whole object list is searched to prove that
        // stepping right from Person15 leaves exactly one Player, Person0.
        Assert.Equal(new[] { "Person0(Clone)" }, Engine.objects.Where(g => g.tag == "Player").Select(g => g.name));
    }

    [Fact]
    public void Track_picker_styles_maps_by_stars_and_loads_the_picked_one()
    {
        // Written before Start so the game reads these stars; map 1 has no entry and shows as st0.
        File.WriteAllText("PlayerPrefs.txt", "star3 2\nstar5 4\n");
        Program.Start("maps");
        Run("wait 0.02");
        string shown = Run("look");
        // map3st2 matches the saved star3 2, but map 5 gets no button even though star5 is saved.
        Assert.Contains("Button map1st0", shown);
        Assert.Contains("Button map3st2", shown);
        Assert.DoesNotContain("Button map5", shown);
        Assert.Contains("scene 3 cars", Run("tap 50 590"));
        Run("tap 150 300");
        Assert.Contains("scene 7 track3", Run("tap 470 200"));
        Assert.Equal(3, Brain.selectedrace);
        Assert.Contains("Box load \"Loading\"", Run("look"));
    }

    [Fact]
    public void Race_start_spawns_the_car_and_counts_down_in_slow_time()
    {
        Race();
        Transform car = GameObject.FindWithTag("PlayerCar").transform;
        Assert.Equal("Car2(Clone)", car.gameObject.name);
        // The car spawns at (10, 0, 20), turned 180 degrees about y.
        Assert.Equal(new Vector3(10, 0, 20), car.position);
        Assert.Equal(Quaternion.Euler(0, 180, 0), car.rotation);
        Run("wait 0.02");
        Assert.Contains("GUIText countdown 3", Run("look"));
        // During the countdown, time runs at 0.04 of normal speed.
        Assert.Equal(0.04f, Time.timeScale);
        Run("wait 3");
        Assert.Contains("GUIText countdown 2", Run("look"));
        Run("wait 5");
        Assert.DoesNotContain("GUIText countdown", Run("look"));
        Assert.Equal(1f, Time.timeScale);
        // Starting track1 directly, without the pickers, leaves no player car.
        Program.Start("track1");
        Assert.Null(GameObject.FindWithTag("PlayerCar"));
    }

    [Fact]
    public void Driving_touches_set_torque_brake_lights_and_steering()
    {
        Race();
        WheelCollider[] wheels = new[] { "FrontLeftWheel", "FrontRightWheel", "BackLeftWheel", "BackRightWheel" }.Select(Find<WheelCollider>).ToArray();
        Run("rpm 500");
        // A touch at (100, 200) moves Gazz's inset up to y 145, leaves Breakee at y 0, and gives
        // every wheel 230 / 4.31, about 53.36, of torque; the 500 rpm set above gives pitch 500 ×
        // 4.31 / 3000 + 1, about 1.718.
        Run("touch Moved 100 200");
        Assert.Equal(new Rect(10, 145, 240, 120), Find<GUITexture>("Gazz").pixelInset);
        Assert.Equal(new Rect(10, 0, 240, 120), Find<GUITexture>("Breakee").pixelInset);
        Assert.All(wheels, w => Assert.Equal(230 / 4.31f, w.motorTorque, 0.001f));
        Assert.Equal(500 * 4.31f / 3000 + 1, Find<AudioSource>("Car2(Clone)").pitch, 0.001f);
        Run("touch Stationary 100 200");
        Assert.All(wheels, w => Assert.Equal(230 / 4.31f, w.motorTorque, 0.001f));
        // A touch lower at y 50 makes the torque negative and turns on both svet lights.
        Run("touch Moved 100 50");
        Run("touch Stationary 100 50");
        Assert.All(wheels, w => Assert.Equal(-230 / 4.31f, w.motorTorque, 0.001f));
        Assert.True(Find<Light>("svetLeft").enabled && Find<Light>("svetright").enabled);
        // Lifting a touch clears the torque and turns the lights off.
        Run("touch Ended 500 500");
        Assert.All(wheels, w => Assert.Equal(0f, w.motorTorque));
        Assert.False(Find<Light>("svetLeft").enabled);
        // Touches at x 760 and x 890 steer the front wheels to -15 and +15 degrees, and a held
        // touch steers the same way.
        Run("touch Moved 760 70");
        Assert.Equal(new[] { -15f, -15f }, new[] { wheels[0].steerAngle, wheels[1].steerAngle });
        Run("touch Moved 890 70");
        Assert.Equal(new[] { 15f, 15f }, new[] { wheels[0].steerAngle, wheels[1].steerAngle });
        Run("touch Ended 500 500");
        Assert.Equal(0f, wheels[0].steerAngle);
        Run("touch Stationary 760 70");
        Assert.Equal(-15f, wheels[0].steerAngle);
        // Axis input of -1 gives the same negative torque once a frame has run.
        Run("axis -1");
        Run("wait 0.02");
        Assert.Equal(-230 / 4.31f, wheels[3].motorTorque, 0.001f);
    }

    [Fact]
    public void Gears_shift_up_and_down_with_wheel_rpm_and_hold_when_no_gear_fits()
    {
        Race();
        PlayerCar car = Find<PlayerCar>("Car2(Clone)");
        Run("rpm 2000");
        Assert.Equal(3, car.CurrentGear);
        // Neither 0 nor 5000 rpm changes the gear, while 500 rpm selects gear 1.
        Run("rpm 0");
        Assert.Equal(3, car.CurrentGear);
        Run("rpm 500");
        Assert.Equal(1, car.CurrentGear);
        Run("rpm 5000");
        Assert.Equal(1, car.CurrentGear);
    }

    [Fact]
    public void Anti_roll_pushes_grounded_wheels_equal_and_opposite_and_skips_an_airborne_one()
    {
        Race();
        WheelCollider left = Find<WheelCollider>("FrontLeftWheel"), right = Find<WheelCollider>("FrontRightWheel");
        Rigidbody body = Find<Rigidbody>("Car2(Clone)");
        // With compression of 0.2 on the left and 0.6 on the right, the expected forces are +2000
        // and -2000 at the wheel positions.
        left.ground = Ground(left, 0.2f);
        right.ground = Ground(right, 0.6f);
        Run("wait 0.02");
        Assert.Equal(2000, body.forces[left.transform.position].y, 0.5);
        Assert.Equal(-2000, body.forces[right.transform.position].y, 0.5);
        // With the right wheel airborne and the recorded forces cleared, the next frame must push
        // the left wheel twice as hard and put no force on the right.
        right.ground = null;
        body.forces = null;
        Run("wait 0.02");
        Assert.Equal(4000, body.forces[left.transform.position].y, 0.5);
        Assert.False(body.forces.ContainsKey(right.transform.position));
    }

    /// <summary>
    /// For radius 0.5 and suspension distance 0.2, travel 0.6 puts the contact point 0.5 + 0.12 =
    /// 0.62 below the wheel along its up direction.
    /// </summary>
    static WheelHit Ground(WheelCollider wheel, float travel) =>
        new WheelHit { point = wheel.transform.position - wheel.transform.up * (wheel.radius + travel * wheel.suspensionDistance) };

    [Fact]
    public void Player_finish_shows_time_and_points_that_add_up_then_restarts_and_goes_back()
    {
        Race();
        Run("enter finish playertrig");
        Assert.Null(GameObject.FindWithTag("PlayerCar"));
        Assert.Null(GameObject.FindWithTag("AI"));
        string shown = Run("look");
        Assert.Contains("Label style1 \"YOUr TIME: ", shown);
        Assert.Contains("Label style1 \"+ PTS 100\"", shown);
        // Restart reloads track 3, and a second finish brings money to 200.
        Assert.Contains("scene 7 track3", Run("tap 800 600"));
        Run("enter finish playertrig");
        Assert.Contains("BrainScript.MoneyCount = 200", Run("inspect brain"));
        Assert.Contains("scene 4 maps", Run("tap 100 600"));
        // From maps this tap loads track 3 again because the car choice is still held.
        Run("tap 470 200");
        Run("enter finish playertrig");
        Assert.Contains("scene 4 maps", Run("key escape"));
        // After a fresh Start and one frame, money reads 300, so the three finishes were saved and
        // read back.
        Program.Start();
        Run("wait 0.02");
        Assert.Equal(300, Brain.MoneyCount);
    }

    [Fact]
    public void AI_finish_shows_the_loss_screen_then_restarts_and_goes_back()
    {
        Race();
        Run("enter finish AItrig");
        Assert.Null(GameObject.FindWithTag("PlayerCar"));
        Assert.Null(GameObject.FindWithTag("AI"));
        // The loss screen is a single 960 × 640 label with no text.
        Assert.Contains("Label style1 \"\" (0, 0, 960, 640)", Run("look"));
        Assert.Contains("scene 7 track3", Run("tap 800 600"));
        Run("enter finish AItrig");
        Assert.Contains("scene 4 maps", Run("tap 100 600"));
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Run("tap 470 200");
        Run("enter finish AItrig");
        Assert.Contains("scene 4 maps", Run("key escape"));
    }

    [Fact]
    public void Time_bonus_counts_once_and_the_mission_timer_stops_at_zero()
    {
        Race();
        mission timer = Find<mission>("mission");
        // The bonus object is destroyed on entry, and the timer reads just under 70.
        Run("enter timebonus timeplus");
        Assert.Null(GameObject.Find("timebonus"));
        Assert.InRange(timer.myTimer, 69.9f, 70f);
        Assert.Contains("no object timebonus", Run("enter timebonus timeplus"));
        // After 80 seconds the timer stops at 0 and does not go negative.
        Run("wait 80");
        Assert.Equal(0f, timer.myTimer);
    }

    [Fact]
    public void Freeride_menu_loads_the_track_picker()
    {
        Program.Start("track1");
        Assert.Contains("scene 4 maps", Run("tap 860 40"));
    }

    [Fact]
    public void Brain_survives_scene_loads_and_reads_stars_from_saved_prefs()
    {
        // Only star4 is saved, so starr4 reads 2 and starr1 reads 0.
        File.WriteAllText("PlayerPrefs.txt", "star4 2\n");
        Program.Start();
        BrainScript brain = Brain;
        Run("tap 480 320");
        Run("tap 560 100");
        // Finding the same instance after two scene loads shows the brain is kept, not recreated.
        Assert.Same(brain, UnityEngine.Object.FindObjectOfType(typeof(BrainScript)));
        Assert.Equal(2, brain.starr4);
        Assert.Equal(0, brain.starr1);
    }
}
