/*
 * Each frame casts a ray from the mouse, moves a cursor to the hit point at the player's height,
 * and aligns the cursor with the hit surface. A left click over a named wall spawns a stair prefab
 * at the cursor that grows from zero scale. The new stair's up and down betweenwat parts receive
 * the clicked wall's side and the current gravity side, which PerspShift reads on trigger.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static PerspShift;
using UnityEngine.SceneManagement;

public class StairPlacer : MonoBehaviour
{
    public GameObject ParentOfAllThemStairs;
    public GameObject stairPrefab;
    public GameObject cursorTry;
    public Camera kamera;
    private Vector3 targetScale = new Vector3(3, 3, 3);
    private Vector3 zeroScale = Vector3.zero;

    // Update is called once per frame
    void Update()
    {
        Ray pointingRay = kamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit[] rayHits = Physics.RaycastAll(pointingRay);
        RaycastHit gotHit;

        
        if (Physics.Raycast(pointingRay, out gotHit))
        {            
            // The cross product of this object's up and the surface normal lies along the surface;
            // up (0,1,0) and normal (1,0,0) give (0,0,-1), and the negation turns that to face
            // forward.
            Vector3 stairRotationToLook = Vector3.Cross(transform.up, gotHit.normal);          
            cursorTry.transform.rotation = Quaternion.LookRotation(-stairRotationToLook);
            PlaceCursor(gotHit.point);

            sideOfGrav SoG= whatSideIsThat(rayHits);
            if (Input.GetKeyDown(KeyCode.Mouse0) && SoG != sideOfGrav.none)
            {
                CreateNewStairs(cursorTry.transform.position, SoG);               
            }
        }
    }

    private void PlaceCursor(Vector3 pointingPosition)
    {
        // Height comes from the PerspShift object, not the hit point, so stairs are placed level
        // with it.
        cursorTry.transform.position = GenerateCursorLocation(pointingPosition.x, PerspShift.instance.gameObject.transform.position.y, pointingPosition.z); 
    }
    
    private Vector3 GenerateCursorLocation(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }

    private GameObject CreateNewStairs(Vector3 where, sideOfGrav watWall) {
        GameObject newStairs = Instantiate(stairPrefab, where, cursorTry.transform.rotation);
        newStairs.transform.localScale = zeroScale;
        StartCoroutine(ScaleNewStairs(newStairs));
        stairSetter scriptSS = newStairs.GetComponentInChildren<stairSetter>();
        scriptSS.up.turnToThis = watWall;
        scriptSS.down.turnToThis = PerspShift.currSideOfGrav;
        newStairs.transform.parent = ParentOfAllThemStairs.transform;
        return newStairs;
    }

    private IEnumerator ScaleNewStairs(GameObject scalethis)
    {
        while (scalethis.transform.localScale.x <= targetScale.x)
        {
            // Each frame covers 10 * deltaTime of the gap to scale 3, about 17% at 60 fps.
            scalethis.transform.localScale = Vector3.Lerp(scalethis.transform.localScale, targetScale, 10 * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }
    }

    private sideOfGrav whatSideIsThat(RaycastHit[] hits)
    {       
        // Hits are checked nearest first, so the closest object that is tagged wall and named
        // after one of the six sides decides; tagged walls with other names are passed over.
        foreach (RaycastHit h in hits.OrderBy(h => h.distance))
        {
            if (h.transform.gameObject.tag == "wall") {
                switch (h.transform.name) {
                    case "normal": return sideOfGrav.normal;
                    case "upside": return sideOfGrav.upside;
                    case "front": return sideOfGrav.front;
                    case "back": return sideOfGrav.back;
                    case "left": return sideOfGrav.left;
                    case "right": return sideOfGrav.right;
                }
            }
        }
        return sideOfGrav.none;
    }
}
