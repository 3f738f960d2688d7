using UnityEngine;
using UnityEngine.SceneManagement;

public class load_scene : MonoBehaviour
{
    static System.Action vm;
    // Start is called before the first frame update
    void Start()
    {
        LeanTween.delayedCall(1, ()=> {
           SceneManager.LoadScene("_menu", LoadSceneMode.Single);
        });
    }

}
