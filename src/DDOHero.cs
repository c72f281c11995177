/*
 * Keeps one hero across scene loads, with the check run in Start rather than Awake. Loading the
 * menu destroys the hero and clears the flag, so a new one can be kept.
 */
using UnityEngine;

public class DDOHero : MonoBehaviour
{
    private static bool isHeroCreated = false;
	private GameObject[] hero;

	//------------------
	// start
	void Start()
	{
		// we do avoid reinitialization
		if( !isHeroCreated )
		{
			DontDestroyOnLoad(gameObject);
			isHeroCreated = true;
		}
		else
		{
			Destroy( this.gameObject );
		}
	}

    void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName == "menu")
        {
            Destroy(gameObject);
            isHeroCreated = false;
        }
    }
}
