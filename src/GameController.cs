/*
 * Spawns random prefabs from objects as children on a timer, after first instantiating and
 * destroying each prefab and particle once, and stops once player health reaches zero.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public GameObject[] objects;
    public GameObject[] preloadParticles;
	public float repeatTime = 3f;
    public Camera UiCam;
	// Use this for initialization
	void Start () {
        GameObject.Find("ADS").SendMessage("Cache_AD");
        staticSpeed.scrollingSpeed = new Vector3(0,0,0);
        foreach (GameObject o in objects)
        {
            Destroy(Instantiate(o));
        }

        foreach(GameObject p in preloadParticles)
        {
            Destroy(Instantiate(p));
        }
        staticSpeed.scrollingSpeed = new Vector3(0,-30f,0);
		// The first spawn comes after 4 seconds, then one every repeatTime seconds (3 by default).
		InvokeRepeating ("createNew", 4f, repeatTime);
	}

    void hideUiCam()
    {
        UiCam.depth = -100;
        Destroy(this.gameObject);
    }

	void createNew () {
        if(player.health<=0)
        {
            // Each tick at zero health queues hideUiCam again until it destroys this object.
            Invoke("hideUiCam", 0.5f);
            return;
        }
        GameObject g = Instantiate(objects[Random.Range(0, objects.Length)]) as GameObject;
        g.transform.parent = transform;
	}
}
