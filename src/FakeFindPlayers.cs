using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a fake opponent search for maxStartCD seconds, then both names with "VS" for 4 seconds.
/// Its destruction starts the AI.
/// </summary>
public class FakeFindPlayers : MonoBehaviour
{
    //связь с ИИ
    public GameObject aiController;
    //связь со стартовым арктом
    public GameObject startPanel;
    //текст ищем игроков
    public Text findText;
    //текст имя игрока
    public Text playerNameText;
    //текст имя врага
    public Text enemyNameText;


    //имя врага
    public string enemyName;
    //имя игрока
    public string playerName;

    //переменные задержки
    public float maxStartCD;
    private float currentStartCD;

    void Start()
    {
        // The opponent name comes from Multiplayer.Users. No real player is matched.
        enemyName = Multiplayer.Users.Instance.GetPlayer();
        playerName = AppInfo.Instance.PlayerName;

        currentStartCD = 0;
    }// Start ()
	
	void Update ()
	{
        if (currentStartCD < maxStartCD)
        {
            currentStartCD = currentStartCD + Time.deltaTime;
        }// if
        else
        {
            // After the delay, StartGame is called on every frame until the object is gone.
            StartGame();
        }// else
    }// Update ()

    void StartGame()
    {
        playerNameText.gameObject.SetActive(true);
        enemyNameText.gameObject.SetActive(true);
        playerNameText.text = playerName;
        enemyNameText.text = enemyName;
        findText.text = "VS";
        Destroy(gameObject, 4);
    }// StartGame()

    void OnDestroy()
    {
        // The AI starts buying only when this panel is destroyed, and that also happens when the
        // scene unloads.
        aiController.GetComponent<AIController>().startGame = true;
    }// OnDestroy()
}// class FakeFindPlayers
