/*
 * Loads scenes by build index on request and quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scenemanagement : MonoBehaviour
{
    public void ChangeScene(int SceneID)
    {
        Debug.Log("Loading scene " + SceneID);
        SceneManager.LoadScene(SceneID);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
