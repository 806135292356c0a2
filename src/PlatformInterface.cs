using UnityEngine;

/// <summary>
/// The object that holds the two build panels. PlatformController records the chosen platform here,
/// and TowerCard and UnitCard carry out their purchases through it.
/// </summary>
public class PlatformInterface : MonoBehaviour
{
    //номер платформы, для которой открыта панель постройки
    public int platformNumberControl;

    //платформы игрока по их номерам
    public GameObject[] platforms;

    //панель постройки башен
    public GameObject structureBuildPanel;
    //панель покупки юнитов
    public GameObject unitBuildPanel;

    //ядро игрока
    public GameObject playerCore;

    public void CloseBuildPanels()
    {
        structureBuildPanel.SetActive(false);
        unitBuildPanel.SetActive(false);
    }// CloseBuildPanels()

    public void TowerToBuild(float level)
    {
        platforms[platformNumberControl].GetComponent<PlatformController>().TowerBuilding(level);
    }// TowerToBuild()

    public void PayToMech(int unitNumber)
    {
        // The card has already charged the player, so the core only spawns the unit.
        playerCore.GetComponent<CoreController>().MechSpawn(unitNumber);
    }// PayToMech()

    public void PayToDrone(int unitNumber)
    {
        playerCore.GetComponent<CoreController>().DroneSpawn(unitNumber);
    }// PayToDrone()
}// class PlatformInterface : MonoBehaviour
