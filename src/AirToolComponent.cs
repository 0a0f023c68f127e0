using GameApp;
using GameCore.Managers;
using GameData.Enumerators;
using UnityEngine;

/// <summary>
/// Nozzle of the air tool: remembers the collider it touches and reports the air treatment.
/// </summary>
public class AirToolComponent : MonoBehaviour
{
    public Collider2D colliderCache;

    private void OnTriggerEnter2D(Collider2D collider)
    {
        colliderCache = collider;
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        colliderCache = null;
    }

    public void ToolActivation()
    {
        Game.Instance.GetManager<IGameplayManager>().UpdatePlayerProgress(TypeOfDisease.AIR_TOOL);
    }
}
