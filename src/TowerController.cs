using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A tower on a platform. It fires homing bullets at the collider reported by TowerRadarTrigger and
/// frees its platform when destroyed.
/// </summary>
public class TowerController : MonoBehaviour
{
    //текущая платформа
    public GameObject curPlatform;
    //префаб партикла
    public GameObject explosionParticlePrefab;
    //коллайдер врага
    public Collider curCollider;
    //текущая дистанкция
    private float currentDistance;

    //атакуем ли
    public bool attack;
    //перезарядка атаки
    public float maxAttackCD;
    private float currentAttackCD;

    public Animator anim;

    //точка спауана снаряда
    public GameObject spawnPoint;

    //номер башни
    public int towerNumber;
    //номер платформы
    public int platformNumber;

    //уровень башни
    public float towerLevel;

    //макс ХП, текущ ХП
    public float maxHP;
    public float currentHP;

    //урон башни
    public float damage;
    //скорость башни
    public float speed;

    //префаб снаряда
    public GameObject bullet;

    //текст ХП для UI
    public Text textHP;
    //спрайт полоски с ХП
    public Image imageHPBar;

    //UI панели управления
    public GameObject platformControlPanel;

    void Awake()
    {
        currentHP = maxHP;
        UpdateTextHP();
        // The cooldown starts full, so the tower fires on the first frame a target is reported.
        currentAttackCD = maxAttackCD;
    }// Awake()

    void Start()
    {

    }// Start()

    void Update()
    {
        //если атакуем, то начинаем бой
        if (attack)
        {
            // The cooldown only advances on frames when attack is set, so time with no target does
            // not count toward the next shot.
            if (currentAttackCD < maxAttackCD)
            {
                currentAttackCD = currentAttackCD + Time.deltaTime;
            }// if
            else
            {
                // curCollider may belong to an already destroyed unit. Bullet removes itself when
                // its target is null.
                Attack(curCollider);
            }// else
        }// if
        // attack is cleared every frame, and TowerRadarTrigger sets it again from OnTriggerStay
        // during the physics step before Update. A frame with no physics step sees no target.
        attack = false;
    }// Update()

    //атака
    public void Attack(Collider enemyCollider)
    {
        currentAttackCD = 0;
        //спавним снаряд
        GameObject bullet_control = Instantiate(bullet, spawnPoint.transform.position, spawnPoint.transform.rotation) as GameObject;

        // The bullet takes the tower's damage and speed at the moment it fires.
        bullet_control.GetComponent<Bullet>().targetCollider = enemyCollider;
        bullet_control.GetComponent<Bullet>().bulletDamage = damage;
        bullet_control.GetComponent<Bullet>().bulletSpeed = speed;
    }// Attack()


    //обновляем переменные для UI
    public void UpdateTextHP()
    {
        // maxHP must be non-zero because it is the divisor for the bar fill.
        imageHPBar.fillAmount = currentHP / maxHP;
        textHP.text = currentHP + "/" + maxHP;
    }// UpdateTextHP
     
    //получаем урон
    public void TakeDamage(float takedDamage)
    {
        currentHP = currentHP - takedDamage;
        UpdateTextHP();
        // Only the hit that takes HP to zero or below destroys the tower, once.
        if (currentHP <= 0 && currentHP + takedDamage > 0)
        {
            TowerDestroy();
        }//if
    }// TakeDamage()

    //уничтожаем башню
    void TowerDestroy()
    {
        GameObject temp_explosion = Instantiate(explosionParticlePrefab, transform.position, transform.rotation) as GameObject;
        // The platform is freed before the tower goes, so it can be built on again.
        curPlatform.GetComponent<PlatformController>().buildCheck = true;
        // The explosion object is removed after 2 seconds.
        Destroy(temp_explosion, 2);
        Destroy(gameObject);
    }// TowerDestroy()

    void OnMouseUp()
    {
        RaycastHit hit;

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);


        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                if (!EventSystem.current.IsPointerOverGameObject())
                {
                    if (hit.collider.gameObject.layer != LayerMask.NameToLayer("Enemy"))
                    {
                    }// if
                }// if

            }// if

        }// if
    }// OnMouseUp()
}// class TowerController : MonoBehaviour
