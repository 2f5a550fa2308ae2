/*
 * Drives one gate wheel. While trigger_rot is set, it spins freely at 30 degrees per second until
 * set_rotation, fed by arrow keys from game_controls, fixes a target in 120-degree steps that
 * Update eases toward. setup_wheel resets state, places the wheel at a new z with a random roll
 * and starts it. The three shape rings and the outer wheel keep turning by _rot_speed every frame.
 */
using UnityEngine;

public class the_wheel : MonoBehaviour
{
    public bool trigger_rot;
    public bool control_rot;
    private bool assign_rot;

    public Transform _trans;
    public Transform main_wheel;
    public Transform global_wheel;
    public Transform rot_circle;
    public gate_properties gate_circle;
    public Transform rot_square;
    public gate_properties gate_square;
    public Transform rot_star;
    public gate_properties gate_star;
    public float _rot_speed;
    public float _rot_angle_final;
    private float _rot_angle_dyn;
    private float _rot_def_angle;
    private Vector3 _home;

    void Start()
    {
        _home = _trans.position;
    }

    public void reset_wheel()
    {
        _trans.position = _home;
        trigger_rot = false;
        control_rot = false;
        assign_rot = false;
        _rot_def_angle = 0;
        gate_star._rotate_speed = 1.0f;
        gate_square._rotate_speed = 1.0f;
        gate_circle._rotate_speed = 1.0f;
        gate_star.enter_gate = false;
        gate_square.enter_gate = false;
        gate_circle.enter_gate = false;
    }

    public void setup_wheel(float _pos, float _rot)
    {
        reset_wheel();
        _trans.position = new Vector3(0, 0, _pos);
        _trans.eulerAngles = new Vector3(0, 0, _rot);
        trigger_rot = true;
    }

    /// <summary>
    /// The first call snaps the target to the next multiple of 120 above the current angle and
    /// drops a positive step, so with the angle at 50 a left press settles on 120 and a right press
    /// on 0.
    /// </summary>
    public void set_rotation(float rot)
    {
        if (assign_rot == false)
        {
            assign_rot = true;
            if (_rot_angle_dyn < 120)
            {
                _rot_def_angle = 120;
            }
            else if (_rot_angle_dyn < 240)
            {
                _rot_def_angle = 240;
            }
            else if (_rot_angle_dyn < 360)
            {
                _rot_def_angle = 360;
            }

            if (_rot_angle_dyn < _rot_def_angle && rot > 0)
            {
                rot = 0;
            }
        }

        // Going below 0 lifts both angles by a full turn, which looks identical, so from 0 a right
        // press aims at 240 while the current angle becomes 360 and the ease stays a short
        // 120-degree move.
        if (_rot_def_angle + rot < 0)
        {
            _rot_angle_dyn = 360 + _rot_angle_dyn;
            _rot_def_angle = 360;
        }
        _rot_def_angle += rot;
        _rot_angle_final = _rot_def_angle;
    }

    void Update()
    {
        if (trigger_rot == true)
        {
            if (assign_rot == false)
            {
                main_wheel.localEulerAngles = new Vector3(0, 0, _rot_angle_dyn += Time.deltaTime * 30);
                // Wrapping keeps the free-spin angle within 0 to 360, which the first set_rotation
                // relies on to pick 120, 240 or 360.
                if (_rot_angle_dyn >= 360.0f || _rot_angle_dyn <= -360.0f)
                {
                    _rot_angle_dyn = 0.0f;
                }
                _rot_angle_final = _rot_angle_dyn;
            }
            else
            {
                _rot_angle_dyn = Mathf.Lerp(_rot_angle_dyn, _rot_angle_final, Time.deltaTime * 8.5f);
                main_wheel.localEulerAngles = new Vector3(0, 0, _rot_angle_dyn);
            }


            rot_circle.Rotate(0, 0, _rot_speed * -2 * gate_circle._rotate_speed);
            rot_square.Rotate(0, 0, _rot_speed * -2 * gate_square._rotate_speed);
            rot_star.Rotate(0, 0, _rot_speed * -2 * gate_star._rotate_speed);

            global_wheel.Rotate(0, 0, _rot_speed * -1);
        }
    }
}
