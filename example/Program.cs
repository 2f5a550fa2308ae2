using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the game. Runs game_scene for the seconds given first, pressing
/// the keys given as SECONDS:KEY, and prints a line a second and one in each frame with a press.
/// </summary>
public static class the_start
{
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        float _seconds = float.Parse(args[0]);
        var _presses = args.Skip(1).Select(_a => _a.Split(':')).Select(_p =>
            (frame: (int)Math.Round(float.Parse(_p[0]) / game_scene.step), key: Enum.Parse<KeyCode>(_p[1]))).ToArray();

        game_scene _scene = new game_scene();
        while (_scene.time < _seconds - game_scene.step / 2)
        {
            KeyCode[] _keys = _presses.Where(_p => _p.frame == _scene.frames + 1).Select(_p => _p.key).ToArray();
            _scene.frame(_keys);
            if (_keys.Length > 0 || _scene.frames % 60 == 0)
            {
                print(_scene, _keys);
            }
        }
    }

    private static void print(game_scene scene, KeyCode[] keys)
    {
        int _slide = Array.FindIndex(scene.controls.intro_text, 0, 4, _t => _t.activeSelf);
        Vector3 _ship = scene.player._trans.position;
        string _control = string.Join(" ", Enumerable.Range(0, 10).Where(_x => scene.wheels[_x].control_rot)
            .Select(_x => $"{_x}@{scene.wheels[_x].main_wheel.localEulerAngles.z:0.0}"));
        string _gates = string.Join(" ", scene.wheels.Select(_w => $"{_w._trans.position.z:0}"));
        Console.WriteLine($"t {scene.time,5:0.00} {string.Join(",", keys),-9} slide {(_slide >= 0 ? _slide.ToString() : "-")} " +
            $"ship ({_ship.x:0.0}, {_ship.y:0.0}, {_ship.z:0.00}) cam z {scene.cam.position.z:0.00} " +
            $"control [{_control}] gates z [{_gates}] shape {scene.player.current_ship}");
    }
}
