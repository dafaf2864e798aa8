using UnityEngine;

public class BgSoundScript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
      // Keeps this object and its audio alive across scene loads.
      DontDestroyOnLoad(gameObject);
     
    }

    // Update is called once per frame
    private void Update()
    {
        
    }
}
