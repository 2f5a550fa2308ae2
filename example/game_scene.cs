using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game's Unity scene would hold, built in code: the controls, the ship, ten gates with
/// their wheels and a camera, with inspector values set, and the stand-in's loop run at a fixed
/// step of 1/60 s of game time a frame. No meshes, just the transforms.
/// </summary>
public class game_scene
{
    public const float step = 1.0f / 60.0f;

    public readonly game_controls controls = new game_controls();
    public readonly the_player player = new the_player();
    public readonly the_wheel[] wheels = new the_wheel[10];
    public readonly Transform cam = new Transform();
    public int frames;
    private readonly PlayerLoop _loop;

    public game_scene()
    {
        player._trans = new Transform();
        player._inner_trans = new Transform();
        player.ship_trans = new Transform[] { new Transform(), new Transform(), new Transform() };
        player.ship_colour = new Material[] { new Material(), new Material(), new Material() };
        player.main_color = new Color[] { new Color(0, 1, 1), new Color(1, 0, 1), new Color(1, 1, 0) };
        player.alt_color = new Color[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1) };

        List<MonoBehaviour> _behaviours = new List<MonoBehaviour> { controls, player };
        for (int _x = 0; _x < 10; _x++)
        {
            the_wheel _wheel = new the_wheel
            {
                _trans = new Transform(),
                main_wheel = new Transform(),
                global_wheel = new Transform(),
                rot_circle = new Transform(),
                rot_square = new Transform(),
                rot_star = new Transform(),
                gate_circle = new gate_properties(),
                gate_square = new gate_properties(),
                gate_star = new gate_properties(),
                _rot_speed = 1.0f
            };
            wheels[_x] = _wheel;
            _behaviours.AddRange(new MonoBehaviour[] { _wheel, _wheel.gate_circle, _wheel.gate_square, _wheel.gate_star });
        }

        controls._player = player;
        controls._cam = cam;
        controls._gate = wheels;
        controls.fly_speed = 10.0f;
        controls.intro_text = new GameObject[] { new GameObject(), new GameObject(), new GameObject(), new GameObject(), new GameObject() };
        controls.intro_text[4].SetActive(true);
        _loop = new PlayerLoop(_behaviours.ToArray());
    }

    public float time => frames * step;

    public void frame(params KeyCode[] keys_down)
    {
        frames++;
        _loop.Frame(step, keys_down);
    }
}
