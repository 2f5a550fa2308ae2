using System.Linq;
using UnityEngine;
using Xunit;

// The engine's Time and Input are static, so the scenes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through game_scene and the stand-in's loop, as the example runs them.
/// </summary>
public class job_tests
{
    /// <summary>
    /// Runs whole frames until scene.time reaches seconds; the half-step margin absorbs float
    /// error, so run_to(1.75) stops after frame 105 (105/60 = 1.75) rather than running a 106th.
    /// </summary>
    internal static void run_to(game_scene scene, float seconds)
    {
        while (scene.time < seconds - game_scene.step / 2)
        {
            scene.frame();
        }
    }

    /// <summary>
    /// Runs frames until the ship is strictly past z; the 60-second cap ends the loop if the ship
    /// never gets there.
    /// </summary>
    internal static void fly_past(game_scene scene, float z)
    {
        while (scene.player._trans.position.z <= z && scene.time < 60)
        {
            scene.frame();
        }
    }

    [Fact]
    public void intro_shows_four_slides_then_the_ship_flies()
    {
        game_scene _scene = new game_scene();
        for (int _slide = 0; _slide < 4; _slide++)
        {
            // Checks at 1.75, 5.25, 8.75 and 12.25 s, the middle of each 3.5 s slide; the fifth
            // text, switched on by game_scene, stays on throughout.
            run_to(_scene, 3.5f * _slide + 1.75f);
            Assert.Equal(new[] { _slide == 0, _slide == 1, _slide == 2, _slide == 3, true }, _scene.controls.intro_text.Select(_t => _t.activeSelf));
        }

        // A left press near 12.27 s, while the intro is still showing.
        _scene.frame(KeyCode.LeftArrow);
        run_to(_scene, 13.9f);
        Assert.Equal(0.0f, _scene.player._trans.position.z);
        // Still the free spin, 30 degrees a second wrapped at 360: the press turned nothing.
        Assert.Equal(13.9f * 30 - 360, _scene.wheels[0]._rot_angle_final, 1.0f);

        // Between 13.9 and 15 s the slides close and the ship starts to move.
        run_to(_scene, 14.1f);
        Assert.DoesNotContain(_scene.controls.intro_text, _t => _t.activeSelf);
        run_to(_scene, 15.0f);
        Assert.True(_scene.player._trans.position.z > 1.0f);
    }

    [Fact]
    public void gates_stand_20_apart_and_the_camera_follows_the_ship()
    {
        game_scene _scene = new game_scene();
        _scene.frame();
        // After the first frame, gates 0 to 9 stand at z 60, 80 and so on up to 240.
        Assert.Equal(Enumerable.Range(0, 10).Select(_x => 60.0f + 20 * _x), _scene.wheels.Select(_w => _w._trans.position.z));

        run_to(_scene, 16.0f);
        float _z = _scene.player._trans.position.z;
        Assert.Equal(_z, _scene.cam.position.z);
        run_to(_scene, 17.0f);
        Assert.True(_scene.player._trans.position.z > _z + 5);
        Assert.Equal(_scene.player._trans.position.z, _scene.cam.position.z);
    }

    [Fact]
    public void a_left_press_turns_the_first_gate_to_the_next_stop()
    {
        game_scene _scene = new game_scene();
        fly_past(_scene, 1.0f);
        Assert.True(_scene.wheels[0].control_rot);

        // The next multiple of 120 above the current angle: at 75 degrees, (int)(75 / 120) is 0,
        // so the stop is 120.
        float _stop = ((int)(_scene.wheels[0].main_wheel.localEulerAngles.z / 120) + 1) * 120;
        _scene.frame(KeyCode.LeftArrow);
        // The target is set in the frame of the press, and the wheel reaches it within a second.
        Assert.Equal(_stop, _scene.wheels[0]._rot_angle_final);
        run_to(_scene, _scene.time + 1);
        Assert.Equal(_stop, _scene.wheels[0].main_wheel.localEulerAngles.z, 0.1f);
    }

    [Fact]
    public void a_passed_gate_hands_control_on_and_moves_to_the_far_end()
    {
        game_scene _scene = new game_scene();
        fly_past(_scene, 60.0f);
        // Gate 0 is at 60 and gate 1 at 80; control passes to gate 1 once the ship is past 61.
        Assert.False(_scene.wheels[1].control_rot);
        fly_past(_scene, 61.0f);
        Assert.True(_scene.wheels[1].control_rot);

        fly_past(_scene, 79.0f);
        // Gate 0 stays at 60 until the ship is past 80, then jumps to 260, 20 beyond the last gate
        // at 240, and loses control.
        Assert.Equal(60.0f, _scene.wheels[0]._trans.position.z);
        fly_past(_scene, 80.0f);
        Assert.Equal(260.0f, _scene.wheels[0]._trans.position.z);
        Assert.False(_scene.wheels[0].control_rot);
    }

    [Fact]
    public void the_fourth_gate_passed_changes_the_ship_shape()
    {
        game_scene _scene = new game_scene();
        // The gates are at 60, 80, 100 and 120, so the shape changes only after the fourth one,
        // and the new shape takes its main colour.
        fly_past(_scene, 120.0f);
        Assert.Equal(0, _scene.player.current_ship);
        fly_past(_scene, 121.0f);
        Assert.Equal(1, _scene.player.current_ship);
        Assert.Equal(_scene.player.main_color[1], _scene.player.ship_colour[1].color);
    }
}
