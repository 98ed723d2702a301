/*
 * Runs the menu: each left click casts a ray from cam and acts on the name of the collider hit
 * within 5000 units, while Escape quits. Start and the play and exit actions message the scene
 * object named ADS.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour
{
    public RaycastHit hit;
    public string url;
    public Camera cam;
    public Material playMaterial;
    public Texture loading;
    public Texture playTex;
    // Use this for initialization
    void Start()
    {
        GameObject.Find("ADS").SendMessage("Cache_AD");
        playMaterial.mainTexture = playTex;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            control(Input.mousePosition);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    void control(Vector3 p_mousePos)
    {
        Ray l_ray = cam.ScreenPointToRay(p_mousePos);

        if (Physics.Raycast(l_ray, out hit, 5000))
        {
            string hitName = hit.collider.name;
            Debug.Log("hitedname is "+hitName);
            // Substring match: any collider name containing play starts the level, and play wins
            // over more.
            if (hitName.Contains("play"))
            {
                GameObject.Find("ADS").SendMessage("SHOWADS");
                // Swaps the button texture to loading before the level load.
                playMaterial.mainTexture = loading;
                Application.LoadLevel("GamePlay");
            }
            else if (hitName.Contains("more"))
            {
                Application.OpenURL(url);
            }  

            if(hitName.Contains("exit"))
            {
                GameObject.Find("ADS").SendMessage("SHOWADS");
                Application.Quit();
            }
        }
    }
}
