using UnityEngine;

public class Awien : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // Escape returns to the scene at build index 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);

        }
    }
}
