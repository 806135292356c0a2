/*
 * Drives the computer opponent. Once startGame is set, it waits out a buy cooldown, then picks a
 * random purchase and pays for it through the AIShopPanel on aiShopPanel. Each purchase spawns a
 * mech or drone at the CoreController on coreEmeny, or builds a tower on one of the platformEnemy
 * entries. The balance lives in AIShopPanel; curMoney is only a local copy of it. Start pays for a
 * first tower before any timed buying, and a failed pick leaves the cooldown full so a new pick is
 * made on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// Stays false until FakeFindPlayers sets it in its OnDestroy; until then Update does nothing,
    /// not even count the cooldown.
    /// </summary>
    public bool startGame;

    public GameObject[] platformEnemy;

    public GameObject coreEmeny;

    public GameObject aiShopPanel;

    public float lightMechCost;
    public float mediumMechCost;
    public float heavyMechCost;
    public float droneCost;
    public float towerCost;
    private float curMoney;

    private int randomControl;
    public float maxBuyCD;
    private float currentBuyCD;

    void Awake()
    {
        // curMoney is a copy of the AIShopPanel balance. It is refreshed before each buy, so bounties
        // paid in by MoneyTake count toward it.
        curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
    }

    void Start ()
	{
        // Start runs after every Awake in the scene, so AIShopPanel has already set its starting
        // balance when this first tower is paid for.
        aiShopPanel.GetComponent<AIShopPanel>().BuyItem(towerCost);
        curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
        platformEnemy[1].GetComponent<PlatformController>().TowerBuilding(0);
        platformEnemy[1].GetComponent<PlatformController>().buildCheck = false;
        currentBuyCD = 0;
    }// Start()
	
	
	
	void Update ()
	{   
	    if(startGame)
        {
            // Time.deltaTime is added each frame; for example, with maxBuyCD 3 at 60 frames per
            // second, about 180 frames pass before a buy.
            if (currentBuyCD < maxBuyCD)
            {
                currentBuyCD = currentBuyCD + Time.deltaTime;
            }// if
            else
            {
                currentBuyCD = 0;
                BuyItemAI();
            }// else
        }// if
	}// Update ()
    /// <summary>
    /// Refreshes curMoney from the shop and picks one of six outcomes. It buys only if the copy
    /// covers the price, the same test AIShopPanel.BuyItem makes, so the shop does not silently
    /// refuse a charge made here.
    /// </summary>
    void BuyItemAI()
    {
        curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
        // Random.Range with ints excludes the upper bound, so randomControl is 0 to 5. Values 0 to
        // 3 each buy one unit, while 4 and 5 share the tower branch, giving a tower two chances in
        // six.
        randomControl = Random.Range(0, 6);
        switch (randomControl)
        {
            case 0:
                if (curMoney >= lightMechCost)
                {
                    aiShopPanel.GetComponent<AIShopPanel>().BuyItem(lightMechCost);
                    curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
                    coreEmeny.GetComponent<CoreController>().MechSpawn(0);
                    currentBuyCD = 0;
                }// if
                else
                {
                    // Leaving the cooldown at maxBuyCD makes the next Update call BuyItemAI again
                    // at once, so an unaffordable pick is retried with a new random choice a frame
                    // later instead of after a full wait.
                    currentBuyCD = maxBuyCD;
                }
                break;
            case 1:
                if (curMoney >= mediumMechCost)
                {
                    aiShopPanel.GetComponent<AIShopPanel>().BuyItem(mediumMechCost);
                    curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
                    coreEmeny.GetComponent<CoreController>().MechSpawn(1);
                    currentBuyCD = 0;
                }// if
                else
                {
                    currentBuyCD = maxBuyCD;
                }
                break;
            case 2:
                if (curMoney >= heavyMechCost)
                {
                    aiShopPanel.GetComponent<AIShopPanel>().BuyItem(heavyMechCost);
                    curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
                    coreEmeny.GetComponent<CoreController>().MechSpawn(2);
                    currentBuyCD = 0;
                }// if
                else
                {
                    currentBuyCD = maxBuyCD;
                }
                break;
            case 3:
                if (curMoney >= droneCost)
                {
                    aiShopPanel.GetComponent<AIShopPanel>().BuyItem(droneCost);
                    curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
                    coreEmeny.GetComponent<CoreController>().DroneSpawn(3);
                    currentBuyCD = 0;
                }// if
                else
                {
                    currentBuyCD = maxBuyCD;
                }
                break;
            case 4:
            case 5:
                if (curMoney >= towerCost)
                {
                    // Picks platformEnemy[0] or platformEnemy[1]. An occupied platform, with
                    // buildCheck false, is treated like a lack of money and retried next frame.
                    int i = Random.Range(0, 2);
                    if (platformEnemy[i].GetComponent<PlatformController>().buildCheck)
                    {
                        aiShopPanel.GetComponent<AIShopPanel>().BuyItem(towerCost);
                        curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
                        platformEnemy[i].GetComponent<PlatformController>().TowerBuilding(0);
                        currentBuyCD = 0;
                    }// if
                    else
                    {
                        currentBuyCD = maxBuyCD;
                    }
                }// if
                else
                {
                    currentBuyCD = maxBuyCD;
                }
                break;
            default:
                if (curMoney >= lightMechCost)
                {
                    aiShopPanel.GetComponent<AIShopPanel>().BuyItem(lightMechCost);
                    curMoney = aiShopPanel.GetComponent<AIShopPanel>().currentMoney;
                    coreEmeny.GetComponent<CoreController>().MechSpawn(0);
                    currentBuyCD = 0;
                }// if
                else
                {
                    currentBuyCD = maxBuyCD;
                }
                break;
        }// switch

    }// BuyItemAI()
}// class AIController : MonoBehaviour
