/*
 * Closes the running application when OnQuit is called; the editor ignores the call.
 */
using UnityEngine;

public class quit : MonoBehaviour {

    public void OnQuit()
    {
        
       
         Application.Quit();
    
         


    }
}
