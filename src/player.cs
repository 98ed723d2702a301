using UnityEngine;

public class player : MonoBehaviour
{
    public static float health;
    public GameObject gameOver;

    void Start()
    {
        // Static, so it is reset for each run.
        health = 1;
    }

    // The engine reports that the player touched an obstacle.
    void OnTriggerEnter(Collider other)
    {
        health = 0;
        gameOver.SetActive(true);
    }
}
