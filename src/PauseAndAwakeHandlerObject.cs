/*
 * Keeps this object alive across scene loads and uses it to stop game time while shown content is
 * on screen, restoring normal speed once it is dismissed.
 */
using UnityEngine;

public class PauseAndAwakeHandlerObject : MonoBehaviour
{
    private void Start()
    {
    }

    private void playHavenContentShown(string theVar)
    {
        Time.timeScale = 0.0f;
    }

    private void playHavenContentDismissed(string theVar, string dis)
    {
        Time.timeScale = 1.0f;
    }

    private void Update()
    {
    }

    private void Awake()
    {
        // Without this the handler would be destroyed on the next scene load, and the pause
        // callbacks would stop arriving.
        DontDestroyOnLoad(transform.gameObject);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }

    private void OnApplicationFocus(bool awakeStatus)
    {
    }
}
