using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One side's base. It holds HP, spawns bought units at its spawn points and ends the match when
/// its HP reaches zero.
/// </summary>
public class CoreController : MonoBehaviour
{
    public GameObject mechSpawnPoint;
    public GameObject droneSpawnPoint;
    public bool enemy;

    public float maxHP;
    public float currentHP;

    public float damage;

    //массив префабов
    public GameObject[] unit;

    //текст ХП для UI
    public Text textHP;
    //спрайт полоски с ХП
    public Image imageHPBar;

    public GameObject platformControlPanel;
    public GameObject unitBuildPanel;

    void Awake()
	{
        currentHP = maxHP;
        UpdateTextHP();
    }// Awake()

    void Start()
    {
        // Subscribes in Start. OnDestroy unsubscribes only if GameMenu still exists, since it may
        // be destroyed first.
        GameMenu.Instance.OnReplaySuccess += RestoreHP;
    }// Start()

    void Update()
    {
   
    }// Update ()

    public void RestoreHP()
    {
        currentHP = maxHP;
        UpdateTextHP();
    }

    public void UpdateTextHP()
    {
        // maxHP must be non-zero. For example, 250 of 1000 fills a quarter of the bar.
        imageHPBar.fillAmount = currentHP / maxHP;
        textHP.text = currentHP + "/" + maxHP;
    }

    public void TakeDamage(float takedDamage)
    {
        currentHP = currentHP - takedDamage;
        UpdateTextHP();
        // Only the hit that takes HP to zero or below calls CoreDestroy, so the end is reported once.
        if(currentHP <= 0 && currentHP + takedDamage > 0)
        {
            CoreDestroy();
        }//if
    }// TakeDamage()

    void OnDestroy()
    {
        if (GameMenu.Instance != null)
        {
            GameMenu.Instance.OnReplaySuccess -= RestoreHP;
        }// if
    }

    void CoreDestroy()
    {
        // Losing the player's core reports a loss to GameMenu, and losing the enemy core reports a
        // win.
        if(!enemy)
        {
            GameMenu.Instance.OnEnd(false, 0, 0, -1);
        }// if
        else
        {
            GameMenu.Instance.OnEnd(true, 0, 0, -1);
        }// else
    }// CoreDestroy()

    //вызов префаба меха
    public void MechSpawn(float unitNum)
    {
        // спаун меха
        Instantiate(unit[(int)unitNum], mechSpawnPoint.transform.position, mechSpawnPoint.transform.rotation);
    }// MechSpawn()
    //вызов префаба дрона
    public void DroneSpawn(float unitNum)
    {
        // спаун дрона
        Instantiate(unit[(int)unitNum], droneSpawnPoint.transform.position, droneSpawnPoint.transform.rotation);
    }// DroneSpawn()

    public void ClickOnMouseUp()
    {
        unitBuildPanel.SetActive(true);
    }// ClickOnMouseUp()
}// class CoreController : MonoBehaviour
