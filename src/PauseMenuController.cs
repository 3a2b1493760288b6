/*
 * Runs the pause menu as a per-frame state machine: Escape, Resume and Option only set request
 * flags, and MenuController advances one fade step per frame, fading the game menu's CanvasGroup
 * and background tint or cross-fading to the settings box. isInGame, isInMenu and isInOptions mark
 * the settled screen, while isFading plus a direction flag keeps a fade running until its target
 * alpha. GamePaused turns isPaused into Time.timeScale; other controllers read isPaused directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuController : MonoBehaviour
{
    public GameObject background;
    public GameObject player;
    public GameObject pauseMenu;
    public GameObject gameMenu;

    public GameObject resumeOption;
    public GameObject optionsOption;
    public GameObject quitOption;

    public GameObject settingsBox;

    private Image image;
    private Color c;
    public float fadeSpeed;
    private float fade;
    private bool isFading;
    private bool isPressedEscape;
    public bool isPaused;
    public bool isAudio;
    private bool isLocked;

    private bool canFadeMenu;
    private bool isInGame;
    private bool isInMenu;
    private bool isOutMenu;

    private bool isClickOptions;
    private bool isInOptions;
    private bool isOptionsClosed;

    private bool isOutOptions;

    private bool isBackgroundFadeIn;
    private bool isBackgroundFadeOut;
    private bool isMenuFadeOut;
    private bool isMenuFadeIn;

    private bool isOptionsFadeIn;
    private bool isOptionsFadeOut;

    private float gameMenuCGA;
    private float settingsBoxCGA;

    private AudioSource audioSource;
    private AudioController audioController;

    // Use this for initialization
    void Start()
    {
        // The background must carry an Image; c is a working copy of its color, stepped and
        // written back.
        image = background.GetComponent<Image>();
        c = image.color;
        isPressedEscape = false;
        isPaused = false;

        isLocked = player.GetComponent<MouseController>().isLocked;

        // Starting in game mode lets the first Escape open the menu.
        isInGame = true;

    }

    // Update is called once per frame
    void Update()
    {
        // MenuController runs before Escape is polled, so a press takes effect on the next frame.
        MenuController();

        GamePaused();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPressedEscape = true;
        }

        if (Input.GetKeyDown(KeyCode.O))
        {
        }


    }

    void GamePaused()
    {
        if (isPaused)
        {
            Time.timeScale = 0f;
        }
        else if(!isPaused)
            {
            Time.timeScale = 1f;
        }
    }

    public void Resume()
    {
        // Acts like Escape; with isInMenu set it closes the menu.
        isPressedEscape = true;
    }

    public void Option()
    {
        isClickOptions = true;
    }

    public void ExitGame()
    {
        Application.Quit();
    }

        
    

    void MenuController()
    {
        


        // Also entered when options finishes closing (isOptionsClosed) and on every frame of an
        // unfinished fade-in, so one Escape press completes the whole fade.
        if(isPressedEscape && isInGame || isOptionsClosed || isMenuFadeIn && isFading)
        {
            // Pausing happens on the first fade frame, and clearing the options flags makes a
            // return from options land in the plain menu state.
            isPaused = true;
            isPressedEscape = false;
            isOptionsFadeOut = false;
            isInOptions = false;
            isOptionsClosed = false;
            isInGame = false;

            isFading = true;

            isMenuFadeIn = true;
            if (gameMenu.GetComponent<CanvasGroup>().alpha < 1)
            {
                // Steps are per frame, not scaled by time, so fades still run at timeScale 0; with
                // fadeSpeed 2 each step is 0.02 and a full fade takes 50 frames.
                gameMenu.GetComponent<CanvasGroup>().alpha += 0.01f * fadeSpeed;

                // The tint stops near 0.6 alpha, and since color is assigned before the increment
                // the shown alpha lags one step.
                if (c.a < 0.6f)
                {
                    image.color = c;
                    c.a += 0.01f * fadeSpeed;
                }
            }
            else
            {
                // Only at full alpha does the menu take clicks, and clearing isMenuFadeIn stops
                // re-entry.
                gameMenu.GetComponent<CanvasGroup>().blocksRaycasts = true;
                gameMenu.GetComponent<CanvasGroup>().interactable = true;

                isInMenu = true;

                isFading = false;

                isMenuFadeIn = false;
            }
        }
        else if (isPressedEscape && isInMenu || isMenuFadeOut && isFading)
        {
            // Unpausing at the start lets time resume while the menu is still fading out.
            isPaused = false;
            isPressedEscape = false;

            isInMenu = false;

            isFading = true;

            isMenuFadeOut = true;

            if (gameMenu.GetComponent<CanvasGroup>().alpha > 0)
            {
                // While fading out the menu still blocks clicks to what lies behind it but ignores
                // its own buttons.
                gameMenu.GetComponent<CanvasGroup>().blocksRaycasts = true;
                gameMenu.GetComponent<CanvasGroup>().interactable = false;

                gameMenu.GetComponent<CanvasGroup>().alpha -= 0.01f * fadeSpeed;
                if (c.a > 0)
                {
                    c.a -= 0.01f * fadeSpeed;
                    image.color = c;
                }
            }
            else
            {
                gameMenu.GetComponent<CanvasGroup>().blocksRaycasts = false;
                isInGame = true;

                isFading = false;

                isMenuFadeOut = false;
            }
        }

        // The game menu fades out while the settings box fades in on the same frames; clearing
        // isInMenu keeps Escape from targeting the game menu meanwhile.
        if (isClickOptions || isOptionsFadeIn && isFading)
        {
            isClickOptions = false;
             
            isOptionsFadeIn = true; 

            isFading = true;

            isInMenu = false;

            if (gameMenu.GetComponent<CanvasGroup>().alpha > 0)
            {
                gameMenu.GetComponent<CanvasGroup>().alpha -= 0.01f * fadeSpeed;
            }
            else
            {
                gameMenu.GetComponent<CanvasGroup>().blocksRaycasts = false;
                gameMenu.GetComponent<CanvasGroup>().interactable = false;
            }

            

            if (settingsBox.GetComponent<CanvasGroup>().alpha < 1)
            {
                settingsBox.GetComponent<CanvasGroup>().alpha += 0.01f*fadeSpeed;
            }
            else
            {
                settingsBox.GetComponent<CanvasGroup>().interactable = true;
                settingsBox.GetComponent<CanvasGroup>().blocksRaycasts = true;

                // With isInOptions set, the next Escape closes the settings box.
                isInOptions = true;
                isFading = false;

                isOptionsFadeIn = false;

            }
        }        

        if (isPressedEscape && isInOptions || isOptionsFadeOut && isFading)
        {
            isPressedEscape = false;

            

            isOptionsFadeOut = true;


            isFading = true;



            if (settingsBox.GetComponent<CanvasGroup>().alpha > 0)
            {
                settingsBox.GetComponent<CanvasGroup>().alpha -= 0.01f * fadeSpeed;
                settingsBox.GetComponent<CanvasGroup>().blocksRaycasts = false;
                settingsBox.GetComponent<CanvasGroup>().interactable = false;
            }
            else
            {
                // Once the panel is fully faded it stays closed to input until it fades in again.
                settingsBox.GetComponent<CanvasGroup>().blocksRaycasts = false;
                settingsBox.GetComponent<CanvasGroup>().interactable = false;

                isInMenu = true;
                isFading = false;

                isOptionsFadeOut = false;

                isInOptions = false;
                // isOptionsClosed makes the first branch run next frame without a key press,
                // re-pausing and fading the game menu back in.
                isOptionsClosed = true;

            }
        }


    }

    

    
}
