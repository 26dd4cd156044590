using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {
  

    void Start() {
         StartApp.StartAppWrapper.loadAd();
        
    }
    
    void Update() {
        // GetKeyUp fires once per press, on release.
        if(Input.GetKeyUp(KeyCode.Escape))
		{
            if(!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
			{
				//If the startapp ad isn't available we can exit here
				exit();
			}
		}
	}
	
	private void exit()
	{
       Application.Quit();
    }
}
