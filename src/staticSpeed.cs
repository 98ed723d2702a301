using UnityEngine;

public class staticSpeed : MonoBehaviour {

    public static Vector3 scrollingSpeed = new Vector3(0, -30, 0);

    // Use this for initialization
    void Start() {
        GameObject.Find("ADS").SendMessage("Cache_AD");
    }

    // Update is called once per frame
    void Update() {
        // Speed grows 0.05 per second while alive; from -30, reaching the -60 cap takes about 600
        // seconds.
        if(scrollingSpeed.y > -60 && player.health>0) {
            scrollingSpeed -= new Vector3(0, 0.05f * Time.deltaTime, 0);
        }
    }
}
