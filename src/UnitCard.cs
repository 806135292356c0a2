using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop card for one mech or drone. Buying charges the player and has PlatformInterface spawn the
/// unit.
/// </summary>
public class UnitCard : MonoBehaviour
{
    //номер юнита
    public int unitNumber;
    //дрон???
    public bool drone;

    /// <summary>
    /// damageBonus and maxHP are strings and are shown exactly as entered.
    /// </summary>
    public string damageBonus;

    public float cost;

    public string maxHP;

    //текст урона для UI
    public Text damageText;

    //текст ХП для UI
    public Text hpText;

    //текст цены для UI
    public Text costText;

    //связь с платформой
    PlatformController platformControllerLink;
    PlatformInterface platformInterfaceLink;
    //связь с магазином
    ShopPanel shopPanelLink;

    void Awake()
    {
        shopPanelLink = FindObjectOfType<ShopPanel>();
        platformInterfaceLink = GetComponentInParent<PlatformInterface>();

        damageText.text = "" + damageBonus;
        hpText.text = "" + maxHP;
        costText.text = "" + cost;
    }// Awake ()

    void Start()
    {
        
    }// Start ()
	
	void Update ()
	{
	
	}// Update ()

    public void BuyUnit()
    {
        // Affordability is checked here as well as in BuyItem, so a failed purchase neither closes
        // the panels nor spawns anything.
        if(cost <= shopPanelLink.currentMoney)
        {
            shopPanelLink.BuyItem(cost);
            platformInterfaceLink.CloseBuildPanels();
            // The drone flag picks the spawn path, and both paths receive the same unitNumber.
            if (drone)
            {
                platformInterfaceLink.PayToDrone(unitNumber);
            }// if
            else
            {
                platformInterfaceLink.PayToMech(unitNumber);
            }// else
        }// if
    }// BuyUnit()
}// class UnitCard : MonoBehaviour
