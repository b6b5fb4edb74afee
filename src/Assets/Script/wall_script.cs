/*
 * Handles clicks on a placed piece in the level editor, working on the shared grid held by the
 * "Controller" object's Main_Script. A click at the spot where x rounds to 785 asks the controller
 * to create an item of myType. A click anywhere else works out the piece's row and column from its
 * position, the view offset and its z rotation. It then clears that cell in main.map and
 * main.mapObj and destroys the piece. Type 18 also zeroes one neighbouring cell in main.map, and
 * which neighbour depends on the rotation.
 */
using UnityEngine;

public class wall_script : MonoBehaviour
{
    /// <summary>
    /// Set in Start; klikWall reads it, so Start must run before any click arrives.
    /// </summary>
    private Main_Script main;
    public int myType;

    // Use this for initialization
    void Start()
    {
        // Find returns null when no object has this name, and GetComponent then throws.
        main = GameObject.Find("Controller").GetComponent<Main_Script>();

        if(main.onLevelEditor)
        {
            // The click handler is only registered in the editor, so outside it clicks do nothing.
            gameObject.GetComponent<UIButtonMaxi>().SetValueChangedDelegate(klikWall);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void klikWall(IUIObject obj)
    {
        // Clicks are ignored while the level is playing or while rotate or patroli mode is on.
        if (main.onLevelEditor && !main.startPlay && !main.modeRotate && !main.modePatroli)
        {
            // The position is rounded first, so small float drift still matches the exact value.
            if (Mathf.Round(gameObject.transform.position.x) == 785f)
            {
                main.createItem(myType);
            }
            else
            {
                // Only the four quarter-turn angles are handled. For other angles or types, the
                // cell comes from the getBaris and getKolom values main already holds.
                if (Mathf.Round(gameObject.transform.eulerAngles.z) == 0f)
                {
                    if (myType == 18)
                    {
                        // The int cast truncates. For example, with y - yLatarNow = -200 and
                        // tileSize 64, the row is 200/64 → 3.
                        main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow - 32) / ConstantScript.tileSize);
                        // A neighbour on the grid edge gives an index outside main.map, which
                        // throws.
                        main.map[main.getBaris, main.getKolom + 1] = 0;
                    }
                    else if (myType == 19)
                    {
                        main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y - (main.yLatarNow)) / ConstantScript.tileSize);
                        // Type 19 shifts x by the opposite sign to type 18 and clears no
                        // neighbour.
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow + 32) / ConstantScript.tileSize);
                    }
                }
                else if (Mathf.Round(gameObject.transform.eulerAngles.z) == 90f)
                {
                    if (myType == 18)
                    {
                        // At 90° the shift of 32 moves from x to y.
                        main.getBaris = (int)(Mathf.Abs((gameObject.transform.position.y - 32) - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
                        main.map[main.getBaris - 1, main.getKolom] = 0;
                    }
                    else if (myType == 19)
                    {
                        main.getBaris = (int)(Mathf.Abs((gameObject.transform.position.y + 32) - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
                    }
                }
                else if (Mathf.Round(gameObject.transform.eulerAngles.z) == 180f)
                {
                    if (myType == 18)
                    {
                        main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow + 32) / ConstantScript.tileSize);
                        main.map[main.getBaris, main.getKolom - 1] = 0;
                    }
                    else if (myType == 19)
                    {
                        main.getBaris = (int)(Mathf.Abs(gameObject.transform.position.y - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow - 32) / ConstantScript.tileSize);
                    }
                }
                else if (Mathf.Round(gameObject.transform.eulerAngles.z) == 270f)
                {
                    if (myType == 18)
                    {
                        main.getBaris = (int)(Mathf.Abs((gameObject.transform.position.y + 32) - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
                        main.map[main.getBaris + 1, main.getKolom] = 0;
                    }
                    else if (myType == 19)
                    {
                        main.getBaris = (int)(Mathf.Abs((gameObject.transform.position.y - 32) - (main.yLatarNow)) / ConstantScript.tileSize);
                        main.getKolom = (int)(Mathf.Abs(gameObject.transform.position.x + main.xLatarNow) / ConstantScript.tileSize);
                    }
                }
                // Both grid references are cleared before Destroy, which only takes effect at the
                // end of the frame.
                main.map[main.getBaris, main.getKolom] = 0;
                main.mapObj[main.getBaris, main.getKolom] = null;
                Destroy(gameObject);
            }
        }
    }
}
