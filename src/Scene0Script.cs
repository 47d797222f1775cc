using UnityEngine;

public class Scene0Script : MonoBehaviour
{
    private void Start()
    {
        // Starts loading build index 5 in the background as soon as this scene starts.
        Application.LoadLevelAsync(5);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
