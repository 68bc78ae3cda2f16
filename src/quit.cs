using UnityEngine;

public class quit : MonoBehaviour {

    public quit()
    {

    }
    public void OnQuit()
    {
        
       
         Application.Quit();
    
         


    }
}
