/*
 * Adds to a shared score every 0.05 seconds in proportion to player health, shows it rounded, and
 * at zero health moves the display and submits the score.
 */
using UnityEngine;


public class scoreDisplayer : MonoBehaviour {

    const string LEADERBOARD_NAME = "Top Players";
    const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    public TextMesh myText;
    public static float score;
    public float incrementSpeed;

    // Use this for initialization
    void Start() {
        score = 0;
        myText = GetComponent<TextMesh>();
        // The 0.05-second interval matches the 0.05 factor in Updates.
        InvokeRepeating("Updates", 0, 0.05f);
    }

    void Updates() {
        if(player.health < 0) {
            return;
        }
        // Example: incrementSpeed 10 and health 3 add 1.5 per tick.
        score += incrementSpeed * 0.05f * player.health;
        myText.text = "" + Mathf.Round(score);
        if(player.health == 0) {
            // Runs on every tick while health stays zero, moving 2 units along x each time.
            transform.Translate(0.05f * 40, 0, 0);
            GooglePlayManager.instance.submitScore(LEADERBOARD_NAME, (int)score);
        }
    }

    void OnBecameInvisible() {
        Destroy(this.gameObject);
    }
    
}
