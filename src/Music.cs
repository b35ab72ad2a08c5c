/*
 * Keeps a single background-music object alive across scene loads. The first instance marks itself
 * DontDestroyOnLoad and any later copy destroys itself in Awake. Playback starts one second after
 * Start.
 */
using UnityEngine;
using System.Collections;

public class Music : MonoBehaviour 
{
    private static Music instance = null;

    public static Music Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        
    }
	void Start () 
    {
        StartCoroutine(StartMusic());
	}

  

     public IEnumerator StartMusic()
     {
       yield return new WaitForSeconds(1);
       GetComponent<AudioSource>().Play();     
     }
	void Update () 
    {
	    
	}
}
