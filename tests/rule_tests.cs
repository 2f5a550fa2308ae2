/*
 * Each test pins one rule the jobs depend on, either by running a game_scene with job_tests.run_to
 * or by calling set_rotation, switch_ship or a gate's fields directly, then checks the angles,
 * shapes, scales and speeds against worked values.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The rules the jobs rest on: the wheel's spin and stops, the ship's shapes, the gates' ease.
/// </summary>
public class rule_tests
{
    [Fact]
    public void a_wheel_spins_freely_at_30_degrees_a_second_and_wraps_at_360()
    {
        game_scene _scene = new game_scene();
        job_tests.run_to(_scene, 6.0f);
        // At 30 degrees a second, 6 s gives 180; at 13 s, 390 wraps to 30.
        Assert.Equal(180.0f, _scene.wheels[0].main_wheel.localEulerAngles.z, 0.5f);
        job_tests.run_to(_scene, 13.0f);
        Assert.Equal(30.0f, _scene.wheels[0].main_wheel.localEulerAngles.z, 1.0f);
    }

    [Fact]
    public void presses_settle_a_wheel_on_120_degree_stops()
    {
        game_scene _scene = new game_scene();
        job_tests.run_to(_scene, 2.0f);
        the_wheel _left = _scene.wheels[0];
        the_wheel _right = _scene.wheels[1];
        // From 60, a press of +120 lands on the stop at 120, and a second one lands on 240.
        Assert.Equal(60.0f, _left._rot_angle_final, 0.5f);

        _left.set_rotation(120);
        Assert.Equal(120.0f, _left._rot_angle_final);
        _left.set_rotation(120);
        Assert.Equal(240.0f, _left._rot_angle_final);

        // Going down, -120 lands on 0, and a second -120 wraps round to 240.
        _right.set_rotation(-120);
        Assert.Equal(0.0f, _right._rot_angle_final);
        _right.set_rotation(-120);
        Assert.Equal(240.0f, _right._rot_angle_final);
        // Shifted up by 360, the wheel comes down to 240 rather than up from 0.
        _scene.frame();
        Assert.True(_right.main_wheel.localEulerAngles.z > 240.0f);
        // By 4 s the eased angle is within 0.1 of 240.
        job_tests.run_to(_scene, 4.0f);
        Assert.Equal(240.0f, _right.main_wheel.localEulerAngles.z, 0.1f);
    }

    [Fact]
    public void switch_ship_cycles_three_shapes_and_colours_the_new_one()
    {
        the_player _player = new game_scene().player;
        // switch_ship(false) colours the new shape with alt_color and switch_ship(true) with
        // main_color; after shape 2 comes shape 0.
        _player.switch_ship(false);
        Assert.Equal(1, _player.current_ship);
        Assert.Equal(_player.alt_color[1], _player.ship_colour[1].color);
        _player.switch_ship(true);
        Assert.Equal(2, _player.current_ship);
        Assert.Equal(_player.main_color[2], _player.ship_colour[2].color);
        _player.switch_ship(true);
        Assert.Equal(0, _player.current_ship);
        Assert.Equal(_player.main_color[0], _player.ship_colour[0].color);
    }

    [Fact]
    public void the_current_shape_grows_to_1_and_the_others_shrink_to_0()
    {
        game_scene _scene = new game_scene();
        for (int _ship = 0; _ship < 3; _ship++)
        {
            // At 1, 2 and 3 s the current shape's scale has reached 1 and the others 0, to two
            // places; the switch after each check gives the next second a new shape to grow.
            job_tests.run_to(_scene, _ship + 1.0f);
            Assert.Equal(new[] { _ship == 0 ? 1.0 : 0, _ship == 1 ? 1.0 : 0, _ship == 2 ? 1.0 : 0 },
                _scene.player.ship_trans.Select(_t => Math.Round(_t.localScale.x, 2)));
            _scene.player.switch_ship(true);
        }
    }

    [Fact]
    public void a_gate_eases_its_rotate_speed_to_1_only_while_entered()
    {
        game_scene _scene = new game_scene();
        // One frame runs first, so every Start has already run before the speeds are zeroed and
        // the gate is entered.
        _scene.frame();
        gate_properties _entered = _scene.wheels[0].gate_circle;
        gate_properties _other = _scene.wheels[0].gate_square;
        _entered._rotate_speed = 0.0f;
        _other._rotate_speed = 0.0f;
        _entered.enter_gate = true;

        job_tests.run_to(_scene, 0.5f);
        // Half a second of easing leaves the entered gate's speed between 0.1 and 0.99, while the
        // gate that was not entered stays at 0.
        Assert.InRange(_entered._rotate_speed, 0.1f, 0.99f);
        Assert.Equal(0.0f, _other._rotate_speed);
    }
}
