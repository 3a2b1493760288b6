/*
 * Sets cursor visibility each frame from its lock flag and the pause menu's isPaused.
 */
using UnityEngine;
using UnityEngine.UI;

public class MouseController : MonoBehaviour
{
    public bool isLocked;
    private bool isPaused;
    private PauseMenuController imageScript;
    public GameObject pauseMenu;


    // Use this for initialization
    void Start()
    {
        SetCursorLock(true);
    }

    // Update is called once per frame
    void Update()
    {
        ChangeCursorVisible();

    }

    void SetCursorLock(bool isLocked)
    {
        this.isLocked = isLocked;
        Cursor.visible = !isLocked;
    }

    void ChangeCursorVisible()
    {
        isPaused = pauseMenu.GetComponent<PauseMenuController>().isPaused;
        // Going through all four cases, the cursor is visible only when isLocked and isPaused are
        // both true; every other combination hides it.
        if (isLocked && !isPaused)
        {
            Cursor.visible = !isLocked;
        }
        else
        {
            Cursor.visible = isLocked;
        }
    }
}
