using UnityEngine;

/// <summary>
/// Pays a bounty when its unit is destroyed. Enemy units pay the player, and the player's units pay
/// the AI.
/// </summary>
public class MoneyTake : MonoBehaviour
{
    //враг ли юнит
    public bool enemy;
    //сумма, которую идет
    public float moneyReward;

    //связь с магазином
    private ShopPanel shopPanelLink;
    //связь с магазином ИИ
    private AIShopPanel aiShopPanelLink;

    void Awake()
    {
        // Both shops are looked up once when the unit spawns, so they must already exist in the
        // scene.
        shopPanelLink = FindObjectOfType<ShopPanel>();
        aiShopPanelLink = FindObjectOfType<AIShopPanel>();
    }// Awake()

    void Start ()
	{

	}// Start ()
	
	void Update ()
	{
	
	}// Update ()

    void OnDestroy()
    {
        // OnDestroy also runs on scene unload and quit, when the unit was not killed: it pays nothing.
        if (!gameObject.scene.isLoaded)
        {
            return;
        }// if
        if (enemy)
        {
            shopPanelLink.TakeMoney(moneyReward);

            //достижения
            AchievementsManager.AddProgress("First kill", 1);
            // Each kill advances all four kill achievements by one.
            AchievementsManager.AddProgress("10 kills", 1);
            AchievementsManager.AddProgress("50 kills", 1);
            AchievementsManager.AddProgress("100 kills", 1);
        }// if
        else
        {
            aiShopPanelLink.TakeMoney(moneyReward);
        }// else
    }// OnDestroy()
}// class MoneyTake : MonoBehaviour
