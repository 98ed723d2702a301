using UnityEngine;

public class gameEndMenu : MonoBehaviour {
#region LEADER BOARD
	//IOS LEADER BOARD
    const string LEADERBOARD_NAME = "TOP PLAYERS";
	
	//ANDROID LEADER BOARD
	const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

#endregion
    public TextMesh bestScoreTxtMesh;
    public TextMesh currentScoreTxtMesh;
    private float bestScore;


	public RaycastHit hit;
	// Use this for initialization
	void Start () {
        bestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "bestScore");
        if (bestScore < scoreDisplayer.score)
        {
        #if UNITY_ANDROID
			// передаем очки на серво
			GooglePlayManager.instance.submitScoreById(LEADERBOARD_ID, (int) scoreDisplayer.score);
        #endif
            PlayerPrefs.SetFloat(Application.loadedLevelName + "bestScore", scoreDisplayer.score);
            bestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "bestScore");
        }
        else
        {
        #if UNITY_ANDROID
			GooglePlayManager.instance.submitScoreById(LEADERBOARD_ID, (int) bestScore);
        #endif
        }
        // лучший текущего счет
        bestScoreTxtMesh.text = "best    :  " + Mathf.RoundToInt(bestScore);
        currentScoreTxtMesh.text = "Height :  " + Mathf.RoundToInt(scoreDisplayer.score);        
	}
	
	// Update is called once per frame
	void Update () {
        // Клик мыши
        if (Input.GetKeyDown(KeyCode.Mouse0)) 
            control(Input.mousePosition);
        //Пробел
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
            PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));
            Application.LoadLevel(Application.loadedLevelName);
        }
	}

    void control(Vector3 v)
    {
        Ray ray = Camera.main.ScreenPointToRay(v);
        if (Physics.Raycast(ray, out hit, 500))
        {
            string hitName = hit.collider.name;
            // Заново  играем ?
            if (hitName.Contains("play"))
            {
                GameObject.Find("ADS").SendMessage("SHOWADS");
                GameObject.Find("ADS").SendMessage("bannerRefresh");
                PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
                PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));
                Application.LoadLevel(Application.loadedLevelName);
            }
            // Главное меню
            else if (hitName.Contains("Menu"))
            {
                GameObject.Find("ADS").SendMessage("SHOWADS");
                GameObject.Find("ADS").SendMessage("bannerRefresh");
                Application.LoadLevel("MainMenu");
            }

            if (hitName.Contains("leader"))
            {
                GameObject.Find("ADS").SendMessage("SHOWADS");
                GameObject.Find("ADS").SendMessage("bannerRefresh");
                PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
                PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));

                        #if UNITY_ANDROID
					            GooglePlayManager.instance.showLeaderBoardById(LEADERBOARD_ID);
                        #endif
            }

        }
    }

}
