/*
 * Links a stair's two betweenwat parts, which StairPlacer assigns target sides.
 */
using UnityEngine;
using static PerspShift;

public class stairSetter : MonoBehaviour
{
    public betweenwat up;
    public betweenwat down;
}
