/*
 * Deals melee damage for MechStat.Attacking. Attack finds every collider on one layer within
 * damageRadius of damagePosition and damages any MechStat, TowerController or CoreController on
 * it.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    //урон
    public float damage;

    //точка удара
    public Transform damagePosition;

    //радиус удара
    public float damageRadius = 1.0f;
    //номер слоя, по которому бьем
    public int damageMask;

    void Start ()
	{

	}// Start()
	
	void Update ()
	{

	}// Update ()

    public void Attack()
    {
        // The shift turns the layer number into a mask, so damageMask 9 gives 512 and only layer 9
        // is tested.
        Collider[] colliders = Physics.OverlapSphere(damagePosition.position, damageRadius, 1 << damageMask);
        if (colliders.Length > 0)
        {
            foreach (Collider dc in colliders)
            {
                MechStat mech_stat = dc.GetComponent<MechStat>();
                if (mech_stat != null)
                {
                    mech_stat.TakeDamage(damage);
                }// if

                // The three checks are independent, so an object with more than one of these
                // components takes damage through each.
                TowerController tower = dc.GetComponent<TowerController>();
                if (tower != null)
                {
                    tower.TakeDamage(damage);
                }// if

                CoreController core = dc.GetComponent<CoreController>();
                if (core != null)
                {
                    core.TakeDamage(damage);
                }// if
            }// foreach
        }// if
    }// Attack()
}// class Weapon : MonoBehaviour
