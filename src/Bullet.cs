using UnityEngine;

/// <summary>
/// Homing projectile. It flies toward targetCollider and damages the first collider on
/// layerNameForAttack that it touches.
/// </summary>
public class Bullet : MonoBehaviour
{
    //префаб партикла
    public GameObject particlePrefab;

    //название слоя, который можно атаковать
    public string layerNameForAttack;

    //урон снаряда
    public float bulletDamage;
    //скорость снаряда
    public float bulletSpeed;

    //коллайдер врага
    public Collider targetCollider;

    void Start ()
	{

	}// Start ()
	
	void Update ()
	{
	    // If the target is gone, the bullet is removed without dealing damage.
	    if(targetCollider == null)
        {
            Destroy(gameObject);
        }// if
        else
        {
            // MoveTowards never overshoots. At speed 20 and 0.02 s per frame, the bullet moves 0.4
            // units.
            transform.position = Vector3.MoveTowards(transform.position, targetCollider.gameObject.transform.position, bulletSpeed * Time.deltaTime);
        }// else
	}// Update ()

    void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.layer == LayerMask.NameToLayer(layerNameForAttack))
        {
            // This can hit any collider on the layer, not only the target, and every such collider
            // must carry MechStat.
            collider.gameObject.GetComponent<MechStat>().TakeDamage(bulletDamage);

            //спавним партикл
            GameObject temp_particle = Instantiate(particlePrefab, transform.position, transform.rotation) as GameObject;
            Destroy(temp_particle, 2);
            Destroy(gameObject);
        }// if
    }// OnTriggerEnter()
}// class Bullet : MonoBehaviour
