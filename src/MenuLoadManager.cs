using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuLoadManager : MonoBehaviour
{
    /// <summary>
    /// Quits the application when Exit is called.
    /// </summary>
    public void Exit(){ // Закрытие приложения
        Application.Quit();
    }
}
