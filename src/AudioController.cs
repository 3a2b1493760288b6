/*
 * Plays background music alternating between two clips, starting with Track2, and pauses or
 * resumes it following the isPaused flag the main camera's CameraController copies from the pause
 * menu.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioClip Track1;
    public AudioClip Track2;
    public bool isCurrent;
    private bool isPaused;

    public GameObject pauseMenu;
    private Camera cam;
    private AudioSource audioSource;

    void Start()
    {
        cam = Camera.main;
        audioSource = GetComponent<AudioSource>();

        audioSource.clip = Track2;
        audioSource.Play();

        isPaused = pauseMenu.GetComponent<PauseMenuController>().isAudio;
    }

    private void Update()
    {
        isPaused = cam.GetComponent<CameraController>().isPaused;

        if (!isPaused)
        {
            // A nonzero position means a clip stopped part way, so it is resumed instead of
            // replaced.
            if (audioSource.time != 0)
            {
                audioSource.UnPause();
                
            } 
            else if(!audioSource.isPlaying && isCurrent)
            {
                // isCurrent true means Track1 played last, so Track2 follows; the flag flips on
                // each switch.
                audioSource.clip = Track2;
                audioSource.Play();
                isCurrent = false;
            }
            else if(!audioSource.isPlaying && !isCurrent)
            {
                audioSource.clip = Track1;
                audioSource.Play();
                isCurrent = true;
            }
        } 
        else if(isPaused)
        {
            audioSource.Pause();
        }
    }
}
