/*
 * Holds grip flags for a character part. chyt_sa sets chytenie_sa, and zahraj_zvuk_kroku forwards
 * to the move_controller_script on the ragdoll found in Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class pankoControllerScript : MonoBehaviour
{
    public bool prisavka_predna;
    public bool prisavka_zadna;
    public bool chytenie_sa;
    private GameObject panko;

    private void Start()
    {
        panko = GameObject.Find("ragdoll_panko");
    }
    
    private void chyt_sa()
    {
        chytenie_sa = true;
    }
    private void zahraj_zvuk_kroku()
    {
        panko.GetComponent<move_controller_script>().zahraj_zvuk_kroku();
    }
}
