using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Walking unit. It follows one of two waypoint routes with a NavMeshAgent, and while RadarTrigger
/// reports an enemy it closes in and fights it.
/// </summary>
public class MechStat : MonoBehaviour
{
    //префаб партикла
    public GameObject explosionParticlePrefab;

    //таргет
    Transform target;
    Animator anim;

    //максимальное хп и текущее
    public float mechHPmax;
    public float mechHPcurrent;

    //скорость меха
    public float mechSpeed;

    //текст ХП для UI
    public Text textHP;
    //спрайт полоски с ХП
    public Image imageHPBar;

    //атакуем ли
    public bool attack;

    //дистанция на которой должен стопнутся мех
    public float distanceToAttack;

    //двигается ли мех
    public bool moved;

    //закончил ли мех
    public bool finish;

    //драка
    public bool fight;

    //верхний и нижний путь
    public Transform[] topWP;
    public Transform[] bottomWP;

    //дист. между точками
    public float distanceToWP;

    private int currentWay;
    //текущая очка маршрута
    public int currentWP;

    private float currentDistance;
    

    public NavMeshAgent nAgent;
    public Collider curCollider;

    //link
    Weapon weaponLink;
    
    void Awake()
    {
        weaponLink = GetComponentInChildren<Weapon>();
        nAgent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
        mechHPcurrent = mechHPmax;
        attack = false;
        fight = false;
        moved = true;
        UpdateTextHP();
        // The int overload gives 1 or 2. A 1 takes topWP and a 2 takes bottomWP, so each route is
        // chosen half the time.
        currentWay = Random.Range(1, 3);
        currentWP = 0;
    }// Awake ()
	
	void Start ()
	{
		
	}// Start ()
	
	void Update ()
	{
        // If the target was destroyed, the mech drops out of the fight and returns to its route.
        if(curCollider == null)
        {
            fight = false;
        }// if

        // The animation flag is cleared here each frame, and Fighting sets it again when the mech
        // is in reach.
        anim.SetBool("attack", attack);
        if (fight)
        {
            Fighting(curCollider);
        }// if
        else if (!finish && moved && !fight)
        {
            MechMove();
        }// else if
        // These flags reset every frame. RadarTrigger sets them again from OnTriggerStay before
        // the next Update for as long as an enemy stays in range.
        fight = false;
        attack = false;
        moved = true;
    }// Update ()

    //драка
    public void Fighting(Collider enemyCollider)
    {
        // Keeping the mech's own height in the look target stops it tilting toward targets above
        // or below.
        Vector3 lookDirection = SetDirection(enemyCollider.transform);
        currentDistance = Vector3.Distance(transform.position, enemyCollider.gameObject.transform.position);
        transform.LookAt(lookDirection);

        // Outside distanceToAttack the mech chases the target, and inside it stops and attacks.
        if (currentDistance >= distanceToAttack)
        {
            nAgent.SetDestination(enemyCollider.gameObject.transform.position);
            nAgent.Resume();
        }// if
        else
        {
            nAgent.Stop();
            attack = currentDistance <= distanceToAttack;
            anim.SetBool("attack", attack);
        }// else
    }// Fighting ()

    //нормальное направление
    private Vector3 SetDirection(Transform target)
    {
        return new Vector3(target.position.x, transform.position.y, target.position.z);
    }// SetDirection()

    //метод движения
    private void MechMove()
    {
        if (currentWay <= 1)
        {
            currentDistance = Vector3.Distance(transform.position, topWP[currentWP].transform.position);
            if (currentDistance >= distanceToWP)
            {
                nAgent.SetDestination(topWP[currentWP].transform.position);
                nAgent.Resume();
            }// if
            else
            {
                currentWP++;
                // After the last waypoint currentWP equals the route length. RadarTrigger steps it
                // back by one before the route resumes.
                if (currentWP == topWP.Length)
                {
                    moved = false;
                    finish = true;
                }// if
            }// else
        }// if
        else
        {
            currentDistance = Vector3.Distance(transform.position, bottomWP[currentWP].transform.position);
            if (currentDistance >= distanceToWP)
            {
                nAgent.SetDestination(bottomWP[currentWP].transform.position);
                nAgent.Resume();
            }// if
            else
            {
                currentWP++;
                if (currentWP == bottomWP.Length)
                {
                    moved = false;
                    finish = true;
                }// if
            }// else
        }//else
    }// MechMove()

    //обновляем переменные для UI
    public void UpdateTextHP()
    {
        // mechHPmax must be non-zero because it is the divisor for the bar fill.
        imageHPBar.fillAmount = mechHPcurrent / mechHPmax;
        textHP.text = mechHPcurrent + "/" + mechHPmax;
    }//UpdateTextHP()

    //получаем урон
    public void TakeDamage(float takedDamage)
    {
        mechHPcurrent = mechHPcurrent - takedDamage;
        UpdateTextHP();
        // Only the hit that takes HP to zero or below destroys the mech, once.
        if(mechHPcurrent <= 0 && mechHPcurrent + takedDamage > 0)
        {
            MechDestroy();
        }//if
    }// TakeDamage()

    //уничтожаем меха
    void MechDestroy()
    {
        GameObject temp_explosion = Instantiate(explosionParticlePrefab, transform.position, transform.rotation) as GameObject;
        Destroy(temp_explosion, 2);
        Destroy(gameObject);
    }// MechDestroy()

    //атака
    public void Attacking()
    {
        // weaponLink is the Weapon found among the children at Awake.
        weaponLink.Attack();
    }// Attacking()
}// class MechStat : MonoBehaviour
