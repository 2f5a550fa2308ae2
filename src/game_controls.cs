/*
 * Runs the endless flight: a coroutine shows the intro captions and lays out ten gates, then
 * Update moves the player forward, eases its position, tilt and the following camera, and routes
 * arrow-key turns to the gate ahead. The ten wheels form a ring indexed by current_gate and
 * previous_gate. Passing a gate advances the index, and once the player is 20 units past the
 * previous gate, that gate moves to gate_position, the slot after the farthest gate. Nothing moves
 * until intro_screen sets game_active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class game_controls : MonoBehaviour
{
    private Vector3 _d_cam = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 _f_cam = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 _d_ply_pos = Vector3.zero;
    private Vector3 _f_ply_pos = Vector3.zero;
    private Vector3 _f_rot = Vector3.zero;
    private Vector3 _f_pos = Vector3.zero;
    private float gate_position = 60.0f;

    public the_player _player;
    public Transform _cam;
    [Header("FLY SENSITIVITY")]
    public float move_speed = 1.0f;
    public float fly_speed = 1.0f;
    private int trigger_shape_change = 4;
    public the_wheel[] _gate;
    private int current_gate;
    private int previous_gate;
    private bool game_active;
    private bool first_gate;
    public GameObject[] intro_text;

    void Start()
    {
        StartCoroutine(intro_screen());
    }

    private void set_stage()
    {
        game_active = false;
        gate_position = 60.0f;

        // Lays out the ten gates 20 units apart from z 60, so they stand at z 60 to 240 and
        // gate_position ends at 260, the slot for the next recycled gate.
        for (int _x = 0; _x < 10; _x++)
        {
            _gate[_x].setup_wheel(gate_position, UnityEngine.Random.Range(0, 360));
            gate_position += 20;
        }
    }

    /// <summary>
    /// Shows intro_text 0 to 3 for 3.5 s each, about 14 s in all, then starts play; the array needs
    /// at least five entries because index 4 is also hidden.
    /// </summary>
    IEnumerator intro_screen()
    {
        set_stage();
        intro_text[0].SetActive(true);
        yield return new WaitForSeconds(3.5f);
        intro_text[0].SetActive(false);
        intro_text[1].SetActive(true);
        yield return new WaitForSeconds(3.5f);
        intro_text[1].SetActive(false);
        intro_text[2].SetActive(true);
        yield return new WaitForSeconds(3.5f);
        intro_text[2].SetActive(false);
        intro_text[3].SetActive(true);
        yield return new WaitForSeconds(3.5f);
        intro_text[3].SetActive(false);
        intro_text[4].SetActive(false);
        game_active = true;
    }
    
    void Update()
    {
        if (game_active == true)
        {
            if (_gate[current_gate].control_rot == true)
            {
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    _gate[current_gate].set_rotation(120);
                }
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    _gate[current_gate].set_rotation(-120);
                }
                if (Input.GetKeyDown(KeyCode.Space))
                {

                }
            }

            // The target z grows at fly_speed units per second, and the position follows it
            // through two easing stages (rate 12, then 5), so the ship trails slightly behind.
            _d_ply_pos.z += Time.deltaTime * fly_speed;
            _f_ply_pos.x = Mathf.Lerp(_f_ply_pos.x, _d_ply_pos.x, Time.deltaTime * 2.0f);
            _f_ply_pos.y = Mathf.Lerp(_f_ply_pos.y, _d_ply_pos.y, Time.deltaTime * 2.0f);
            _f_ply_pos.z = Mathf.Lerp(_f_ply_pos.z, _d_ply_pos.z, Time.deltaTime * 12.0f);
            _f_pos = Vector3.Lerp(_f_pos, _f_ply_pos, Time.deltaTime * 5);
            _player._trans.position = _f_pos;

            // Tilt comes from how far the eased position lags its target: a lag of 1 unit up gives
            // a pitch of -3 degrees, and 1 unit sideways gives a yaw of 2 and a roll of -4.
            Vector3 _t_rot = new Vector3((_d_ply_pos.y - _f_ply_pos.y) * -3, (_d_ply_pos.x - _f_ply_pos.x) * 2, (_d_ply_pos.x - _f_ply_pos.x) * -4);
            _player._trans.eulerAngles = _t_rot;
            _player._inner_trans.Rotate(0, 0, -0.5f);

            _d_cam.z = _f_pos.z;
            _d_cam.x = _f_pos.x * 1;
            _d_cam.y = _f_pos.y * 1;
            _f_cam = Vector3.Lerp(_f_cam, _d_cam, Time.deltaTime * 15);
            // Overwriting z after the lerp keeps the camera exactly at the player's depth, so only
            // its x and y trail.
            _f_cam.z = _d_cam.z;
            _cam.position = _f_cam;

            _cam.eulerAngles = new Vector3((_d_cam.y - _f_cam.y) * -1, (_d_cam.x - _f_cam.x) * 2, 0);

            // The pass check below only enables control on the gate after the one just passed, so
            // gate 0 gets control here once the player is past z 1.
            if (first_gate == false && current_gate == 0 && _player._trans.position.z > 1.0f)
            {
                first_gate = true;
                _gate[current_gate].control_rot = true;
            }

            // Moving 1 unit beyond the current gate hands control to the next gate, wrapping from
            // 9 to 0.
            if (_player._trans.position.z > _gate[current_gate]._trans.position.z + 1.0f)
            {
                previous_gate = current_gate;
                current_gate++;
                if (current_gate >= 10)
                {
                    current_gate = 0;
                }
                _gate[current_gate].control_rot = true;
                trigger_shape_change--;
                if (trigger_shape_change == 0)
                {
                    // Random.Range with ints excludes the upper bound, so after the first switch
                    // at the fourth gate, later switches come every 3 to 8 gates.
                    trigger_shape_change = UnityEngine.Random.Range(3, 9);
                    _player.switch_ship(true);
                }
            }

            // The recycled gate lands ahead of the player, so this fires once per passed gate.
            if (_player._trans.position.z > _gate[previous_gate]._trans.position.z + 20.0f)
            {
                // reset previous gate
                _gate[previous_gate].setup_wheel(gate_position, UnityEngine.Random.Range(0, 360));
                gate_position += 20;
            }
        }
    }
}
