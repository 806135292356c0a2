/*
 * Holds one build spot. TowerBuilding puts a tower prefab on it and marks it as taken. A mouse
 * release on a free platform opens the build panel and tells PlatformInterface which platform to
 * build on. buildCheck is shared state: AIController reads it, TowerCard clears it, and
 * TowerController.TowerDestroy sets it back to true.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlatformController : MonoBehaviour
{
    //номер платформы
    public int platformNumber;

    //враг ли
    public bool enemy;

    //массив башень
    public GameObject[] tower;

    //проверка на постройку
    public bool buildCheck;

    //связь с панелью управления платформой
    public GameObject platformControlPanel;
    public GameObject structureBuildPanel;

    void Awake()
    {
        buildCheck = true;
    }// Awake()

    void Start ()
	{
        
    }// Start ()
	
	void Update ()
	{
        
    }// Update ()

    public void TowerBuilding(float level)
    {
        // The level is cast to an int index, so 1.0 selects tower[1] and 1.7 also selects
        // tower[1].
        GameObject tower_controller = Instantiate(tower[(int)level], transform.position, transform.rotation) as GameObject;
        tower_controller.GetComponent<TowerController>().curPlatform = gameObject;
        tower_controller.GetComponent<TowerController>().towerNumber = platformNumber;
        tower_controller.GetComponent<TowerController>().platformNumber = platformNumber;

        buildCheck = false;

        //достижения
        if (!enemy)
        {
            AchievementsManager.AddProgress("1 tower builded", 1);
            AchievementsManager.AddProgress("5 tower builded", 1);
            AchievementsManager.AddProgress("20 tower builded", 1);
            AchievementsManager.AddProgress("100 tower builded", 1);
        }
    }// TowerBuilding

    public void OnMouseUp()
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


        // Clicks that land on UI, either a collider on the UI layer or an EventSystem element
        // under the pointer, are ignored, so a panel button does not also select the platform.
        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                if (!EventSystem.current.IsPointerOverGameObject())
                {
                    if (buildCheck)
                    {
                        // This tests the layer of the collider the ray hit first, not this
                        // platform's own layer.
                        if (hit.collider.gameObject.layer != LayerMask.NameToLayer("Enemy"))
                        {
                            structureBuildPanel.SetActive(true);
                            platformControlPanel.GetComponent<PlatformInterface>().platformNumberControl = platformNumber;
                        }// if
                    }// if
                }// if

            }// if

        }// if
    }// OnMouseUp()
}// class PlatformController : MonoBehaviour
