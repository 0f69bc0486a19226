/*
 * Button handlers that load the PowerSelect, main and MainMenu scenes by name, quit the
 * application, and toggle the instructions and credits panels. Each toggle reads
 * activeInHierarchy, so a panel under an inactive parent counts as hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public GameObject instructions;
    public GameObject credits;
    public void Play()
    {
        SceneManager.LoadScene("PowerSelect");
    }

    public void Ready()
    {
        SceneManager.LoadScene("main");
    }

    public void Restart()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void Instructions()
    {
        instructions.SetActive(!instructions.activeInHierarchy);
    }

    public void Credits()
    {
        credits.SetActive(!credits.activeInHierarchy);
    }

    public void Exit()
    {
        Application.Quit();
    }
}
