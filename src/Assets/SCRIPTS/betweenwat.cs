/*
 * Holds the gravity side that PerspShift turns to when this trigger is entered.
 */
using UnityEngine;
using static PerspShift;

public class betweenwat : MonoBehaviour
{
    public sideOfGrav turnToThis;    
}
