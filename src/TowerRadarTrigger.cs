using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tower's range trigger. It sets the target and raises attack on each physics step, and
/// TowerController clears attack every Update.
/// </summary>
public class TowerRadarTrigger : MonoBehaviour
{
    //номер слоя, за который можно цепляться
    public string layerNameForAttack;

    //связь с родителем TowerController
    TowerController towerControllerLink;

    void Awake()
    {
        towerControllerLink = GetComponentInParent<TowerController>();
    }// Awake ()

    void Start()
    {


    }// Start ()

    void Update()
    {
        
    }// Update ()

    //срабатывание для радара
    void OnTriggerStay(Collider collider)
    {
        //определяем от кого бежать
        if (collider.gameObject.layer == LayerMask.NameToLayer(layerNameForAttack))
        {
            // With several enemies inside, the last one reported in the step becomes the target.
            towerControllerLink.curCollider = collider;
            towerControllerLink.attack = true;
        }// if
    }// OnTriggerStay()
}// class TowerRadarTrigger : MonoBehaviour
