using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Child trigger of a mech. It switches the mech into a fight on every physics step while an enemy
/// is inside.
/// </summary>
public class RadarTrigger : MonoBehaviour
{
    //номер слоя, за который можно цепляться
    public string layerNameForAttack;

    //связь с родителем MechStat
    MechStat mechStat;

    void Awake ()
	{
        mechStat = GetComponentInParent<MechStat>();
    }// Awake ()
	
	void Start ()
	{
        

    }// Start ()

    void Update ()
	{

    }// Update ()

    //срабатывание для радара
    void OnTriggerStay(Collider collider)
    {
        //определяем от кого бежать
        if (collider.gameObject.layer == LayerMask.NameToLayer(layerNameForAttack))
        {
            mechStat.fight = true;
            mechStat.curCollider = collider;
            // Clearing moved keeps MechMove from driving the agent during this frame's fight.
            mechStat.moved = false;
            if (mechStat.finish)
            {
                // A finished mech has currentWP equal to the route length. Stepping back one keeps
                // it a valid index when the route resumes.
                mechStat.currentWP--;
                mechStat.finish = false;
            }// if
        }// if
    }// OnTriggerStay()
}// class RadarTrigger : MonoBehaviour
