using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop card for one tower level. Buying charges the player and passes the build to
/// PlatformInterface for the platform picked in PlatformController.OnMouseUp.
/// </summary>
public class TowerCard : MonoBehaviour
{
    //уровень башни
    public float towerLevel;

    public float damageBonus;

    public float cost;

    public float maxHP;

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
        // The card must sit under a PlatformInterface in the hierarchy.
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

    public void BuyTower()
    {
        if (cost <= shopPanelLink.currentMoney)
        {
            shopPanelLink.BuyItem(cost);
            // The platform is marked taken before the build starts, so clicking it cannot reopen
            // the build panel.
            platformInterfaceLink.platforms[platformInterfaceLink.platformNumberControl].GetComponent<PlatformController>().buildCheck = false;
            platformInterfaceLink.CloseBuildPanels();
            platformInterfaceLink.TowerToBuild(towerLevel);
        }// if
    }// BuyTower()
}// class TowerCard : MonoBehaviour
