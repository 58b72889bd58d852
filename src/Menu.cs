using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Menu buttons mapped to build indices; reordering scenes in the build settings breaks these.
/// </summary>
public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {

       
        
    }
    public void callMenu()
    {
        SceneManager.LoadScene(1);
    }
    
    public void callAbertura()
    {
        SceneManager.LoadScene(2);
    }
     public void callGame()
    {
        SceneManager.LoadScene(3);
    }

    public void callCredits()
    {
         // Credits scene is build index 9.
         SceneManager.LoadScene(9); 
    }

    public void fechar()
    {
        // Has no effect in the editor; only quits a built player.
        Application.Quit();
    }
}
