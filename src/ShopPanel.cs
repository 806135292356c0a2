/*
 * Holds the player's gold, starting at 1500 in Start, and copies it into moneyText after each
 * change. MoneyTake adds kill rewards, and the cards spend through BuyItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour
{
    //переменные золота
    public float currentMoney;
    //текст золота для UI
    public Text moneyText;

    void Start()
    {
        currentMoney = 1500;
        moneyText.text = "" + currentMoney;
    }// Start()

    void Update()
    {
        
    }// Update()

    public void TakeMoney(float takedMoney)
    {
        currentMoney = currentMoney + takedMoney;
        moneyText.text = "" + currentMoney;

        //достижения
        AchievementsManager.AddProgress("The first capital", (int)takedMoney);
        // As with the line above, progress rises by the amount cast to int, so a reward of 37.9
        // adds 37.
        AchievementsManager.AddProgress("2500 coins",(int)takedMoney);
        AchievementsManager.AddProgress("5000 coins", (int)takedMoney);
        AchievementsManager.AddProgress("10000 coins", (int)takedMoney);
    }// TakeMoney()

    public void BuyItem(float cost)
    {
        if(cost <= currentMoney)
        {
            currentMoney = currentMoney - cost;
        }
        // The text is refreshed even when the cost is refused.
        moneyText.text = "" + currentMoney;
    }// BuyItem()
}// class ShopPanel : MonoBehaviour
