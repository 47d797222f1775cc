using UnityEngine;

public class Scene1Script : MonoBehaviour
{
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Fires only on the frame the button goes down, so holding it loads once.
        if(Input.GetButtonDown("Fire1"))
        {
            Application.LoadLevel(6);
        }
    }
}
