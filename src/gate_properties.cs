/*
 * Once enter_gate is set, eases _rotate_speed back toward 1, the factor the_wheel multiplies into
 * this shape's ring spin.
 */
using UnityEngine;

public class gate_properties : MonoBehaviour
{
    public int _gate;
    public int _colour;
    [HideInInspector]
    public bool enter_gate;
    public float _rotate_speed = 1.0f;

    private void Update()
    {
        if (enter_gate == true)
        {
            _rotate_speed = Mathf.Lerp(_rotate_speed, 1.0f, Time.deltaTime * 2);
        }
    }
}
