using UnityEngine;

/// <summary>
/// The computer opponent's balance, which always starts at 10000.
/// </summary>
public class AIShopPanel : MonoBehaviour
{
    //золото
    public float currentMoney;

    void Awake ()
	{
        currentMoney = 10000;
    }// Awake()

    void Start ()
	{
        // The balance is set in Awake only, so a purchase made in another Start is not wiped.
    }// Start()
	
	void Update ()
	{
	
	}// Update()

    public void TakeMoney(float takedMoney)
    {
        currentMoney = currentMoney + takedMoney;
    }// TakeMoney()

    public void BuyItem(float cost)
    {
        // A cost above the balance leaves the money unchanged without any signal, so callers check
        // affordability first.
        if (cost <= currentMoney)
        {
            currentMoney = currentMoney - cost;
        }// if
    }// BuyItem()
}// class AIShopPanel : MonoBehaviour
