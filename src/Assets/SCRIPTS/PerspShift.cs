/*
 * Rotates the play field by 90 degrees around the player when the player enters a trigger that
 * asks for a different gravity side. The current side is kept in a static field that StairPlacer
 * reads when it builds stairs, and a betweenwat component on the trigger supplies the requested
 * side. getAxisToSide turns the current and requested sides into a rotation axis, and a coroutine
 * then turns the field in 2 degree steps, one per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PerspShift : MonoBehaviour
{
    public static PerspShift instance;
    public GameObject rotatedGameField;
    private AudioSource audioSource;
    public AudioClip transEffect;
    public enum sideOfGrav { normal, upside, left, right, front, back, none };
    /// <summary>
    /// Set to normal in Start and updated as soon as a turn starts, not when the rotation finishes.
    /// </summary>
    public static sideOfGrav currSideOfGrav;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        currSideOfGrav = sideOfGrav.normal;
        // The sound source is created at runtime with the assigned clip and played at each
        // accepted turn.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = transEffect;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        Debug.Log(currSideOfGrav);
    }

    private void OnTriggerEnter(Collider col)
    {
        // Only objects named coll are considered, and they must carry a betweenwat component; a
        // turn is skipped when it asks for the side that is already current.
        if (col.gameObject.name == "coll")
        {
            betweenwat scriptBW = col.gameObject.GetComponent<betweenwat>();
            if (scriptBW.turnToThis != currSideOfGrav)
            {
                TurnToSide(scriptBW.turnToThis);
            }
        }
    }

    private void TurnToSide(sideOfGrav whatSide)
    {
        Vector3 axis = getAxisToSide(whatSide);

        // A zero axis means there is no mapping from the current side, for example between
        // opposite faces such as normal and upside, or for none; then nothing plays, rotates or
        // changes.
        if (axis != Vector3.zero)
        {
            audioSource.Play();
            RunRotationProcedure(transform.position, axis, 90);
            currSideOfGrav = whatSide;
        }
    }

    // transform to rotate around, where to rotate (max one axis without Quaternion), how many degrees
    private void RunRotationProcedure(Vector3 rotateAroundWhat, Vector3 rotationAxis, int degrees)
    {
        StartCoroutine(SteppyRotate(rotateAroundWhat, rotationAxis, degrees));
    }

    private IEnumerator SteppyRotate(Vector3 aroundthis, Vector3 axis, int deg)
    {
        // Each step is 2 degrees, so 90 gives 45 frames of rotation; an odd angle loses the
        // remainder in the halving, so 45 turns only 44 degrees.
        deg /= 2;
        for (int i = 0; i < deg; i++)
        {
            rotatedGameField.transform.RotateAround(aroundthis, axis, 2);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Each pair of faces uses opposite axes for its two directions; normal to front turns about
    /// left, and front to normal turns about right. Any pair not listed, and a current side of
    /// none, falls through to zero.
    /// </summary>
    private Vector3 getAxisToSide(sideOfGrav toWhatSide)
    {
        switch (currSideOfGrav)
        {
            case sideOfGrav.normal:
                if (toWhatSide == sideOfGrav.front)
                    return Vector3.left;
                if (toWhatSide == sideOfGrav.back)
                    return Vector3.right;
                if (toWhatSide == sideOfGrav.left)
                    return Vector3.forward;
                if (toWhatSide == sideOfGrav.right)
                    return Vector3.back;
                break;
            case sideOfGrav.upside:             
                if (toWhatSide == sideOfGrav.front)
                    return Vector3.right;
                if (toWhatSide == sideOfGrav.back)
                    return Vector3.left;
                if (toWhatSide == sideOfGrav.left)
                    return Vector3.back;
                if (toWhatSide == sideOfGrav.right)
                    return Vector3.forward;
                break;

            case sideOfGrav.front:
                if (toWhatSide == sideOfGrav.upside)
                    return Vector3.left;
                if (toWhatSide == sideOfGrav.normal)
                    return Vector3.right;
                if (toWhatSide == sideOfGrav.left)
                    return Vector3.forward;
                if (toWhatSide == sideOfGrav.right)
                    return Vector3.back;
                break;
            case sideOfGrav.back:             
                if (toWhatSide == sideOfGrav.upside)
                    return Vector3.right;
                if (toWhatSide == sideOfGrav.normal)
                    return Vector3.left;
                if (toWhatSide == sideOfGrav.left)
                    return Vector3.forward;
                if (toWhatSide == sideOfGrav.right)
                    return Vector3.back;
                break;
            case sideOfGrav.left:            
                if (toWhatSide == sideOfGrav.upside)
                    return Vector3.forward;
                if (toWhatSide == sideOfGrav.normal)
                    return Vector3.back;
                if (toWhatSide == sideOfGrav.front)
                    return Vector3.left;
                if (toWhatSide == sideOfGrav.back)
                    return Vector3.right;
                break;
            case sideOfGrav.right:             
                if (toWhatSide == sideOfGrav.upside)
                    return Vector3.back;
                if (toWhatSide == sideOfGrav.normal)
                    return Vector3.forward;
                if (toWhatSide == sideOfGrav.front)
                    return Vector3.left;
                if (toWhatSide == sideOfGrav.back)
                    return Vector3.right;
                break;      
        }
        return Vector3.zero;
    }
}
