/*
 * Holds the player's three ship shapes and cross-fades between them. switch_ship, called by
 * game_controls, advances current_ship through 0, 1, 2 and recolours that ship's material. Update
 * then scales the chosen shape toward full size and the other two toward zero.
 */
using UnityEngine;

public class the_player : MonoBehaviour
{
    public Transform _trans;
    public Transform _inner_trans;
    public Transform[] ship_trans;
    public Material[] ship_colour;
    public Color[] main_color;
    public Color[] alt_color;
    [HideInInspector]
    public int current_ship;
    private bool is_main_color;

    /// <summary>
    /// Wraps at 3, so ship_trans, ship_colour, main_color and alt_color each need at least three
    /// entries; col_main picks main_color over alt_color for the new ship only.
    /// </summary>
    public void switch_ship(bool col_main)
    {
        current_ship++;
        if (current_ship == 3)
        {
            current_ship = 0;
        }

        is_main_color = col_main;
        if (col_main == true)
        {
            ship_colour[current_ship].color = main_color[current_ship];
        }
        else
        {
            ship_colour[current_ship].color = alt_color[current_ship];
        }
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Lerping by deltaTime * 15 each frame closes most of the gap within a few tenths of a second,
    /// so a switch reads as a quick morph rather than a pop.
    /// </summary>
    void Update()
    {
        if (current_ship == 0)
        {
            // circle
            ship_trans[0].localScale = Vector3.Lerp(ship_trans[0].localScale, new Vector3(1, 1, 1), Time.deltaTime * 15);
            ship_trans[1].localScale = Vector3.Lerp(ship_trans[1].localScale, new Vector3(0, 0, 0), Time.deltaTime * 15);
            ship_trans[2].localScale = Vector3.Lerp(ship_trans[2].localScale, new Vector3(0, 0, 0), Time.deltaTime * 15);
        }
        else if (current_ship == 1)
        {
            // square
            ship_trans[0].localScale = Vector3.Lerp(ship_trans[0].localScale, new Vector3(0, 0, 0), Time.deltaTime * 15);
            ship_trans[1].localScale = Vector3.Lerp(ship_trans[1].localScale, new Vector3(1, 1, 1), Time.deltaTime * 15);
            ship_trans[2].localScale = Vector3.Lerp(ship_trans[2].localScale, new Vector3(0, 0, 0), Time.deltaTime * 15);
        }
        else if (current_ship == 2)
        {
            // star
            ship_trans[0].localScale = Vector3.Lerp(ship_trans[0].localScale, new Vector3(0, 0, 0), Time.deltaTime * 15);
            ship_trans[1].localScale = Vector3.Lerp(ship_trans[1].localScale, new Vector3(0, 0, 0), Time.deltaTime * 15);
            ship_trans[2].localScale = Vector3.Lerp(ship_trans[2].localScale, new Vector3(1, 1, 1), Time.deltaTime * 15);
        }
    }
}
