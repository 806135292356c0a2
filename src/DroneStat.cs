using UnityEngine;

/// <summary>
/// Flying unit. It moves straight between its waypoints without NavMesh, damages the first core it
/// touches and then destroys itself.
/// </summary>
public class DroneStat : MonoBehaviour
{
    //партикл при смерти
    public GameObject particlePrefab;
    //название слоя, который можно атаковать
    public string layerNameForAttack;

    //урон и скорость дрона
    public float droneDamage;
    public float droneSpeed;

    //масси с точкми дрона
    public GameObject[] wpDrone;

    //текущая дистанция
    private float currentDistance;
    //дистанция до следующей точки
    private float distanceToWP;

    //номер текущей точки
    private int currentWP;

    void Awake()
    {
        currentWP = 0;
        // A waypoint counts as reached within 1 unit.
        distanceToWP = 1;
    }// Awake()

    void Start ()
	{
        
    }// Start ()
	
	void Update ()
	{
        // wpDrone must have at least one entry, because it is indexed on the first frame.
        currentDistance = Vector3.Distance(transform.position, wpDrone[currentWP].transform.position);
        if (currentDistance >= distanceToWP)
        {
            transform.LookAt(wpDrone[currentWP].transform.position);
            transform.position = Vector3.MoveTowards(transform.position, wpDrone[currentWP].transform.position, droneSpeed * Time.deltaTime);
        }// if
        else
        {
            // Advancing to the next waypoint takes a whole frame in which the drone does not move.
            currentWP++;
        }// else
	}// Update ()

    //обработка столкновений
    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.layer == LayerMask.NameToLayer(layerNameForAttack))
        {
            // Every collider on layerNameForAttack must carry CoreController.
            collider.gameObject.GetComponent<CoreController>().TakeDamage(droneDamage);

            //спавним партикл
            GameObject temp_particle = Instantiate(particlePrefab, transform.position, transform.rotation) as GameObject;
            Destroy(temp_particle, 2);
            Destroy(gameObject);
        }// if
    }// OnTriggerEnter()
}// class DroneStat : MonoBehaviour
