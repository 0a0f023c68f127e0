/*
 * Drives the shake animation on the parent's Animator from 2D trigger contacts with an object
 * named CollisionObject. Start caches that Animator from the parent transform, so this component
 * must sit on a child of the animated object. Enter and Stay make the same choice, but only in the
 * DENT_CLIP phase: stop shaking when the clip's DentClipComponent holds a bad tooth part,
 * otherwise start shaking if the Animator is enabled. Exit stops shaking in any phase.
 */
using UnityEngine;
using GameCore.Managers;
using GameData.Enumerators;
using GameApp;

public class BadTeethShakeComponent : MonoBehaviour
{
    #region const

    private const string STOP_SHAKE = "StopShake";
    private const string START_SHAKE = "StartShake";
    private const string COLLISION_OBJECT = "CollisionObject";

    #endregion
    #region data

    private Animator _anim;

    #endregion
    #region mono

    private void Start ()
    {
        _anim = gameObject.transform.parent.GetComponent<Animator>();
    }

    private void Update ()
    {

    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        GamePhases state = Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState();
        // The match is by GameObject name, so the clip object must be named exactly
        // CollisionObject.
        if (state == GamePhases.DENT_CLIP && collider.name == COLLISION_OBJECT)
        {
            GameObject badToothPart = collider.gameObject.GetComponent<DentClipComponent>().badToothPart;

            if (badToothPart != null)
            {
                _anim.SetTrigger(STOP_SHAKE);
            }
            else
            {
                if (_anim.enabled)
                {
                    _anim.SetTrigger(START_SHAKE);
                }
            }
        }
    }

    /// <summary>
    /// Runs the Enter logic again on each physics step of contact, so the animation follows the
    /// clip if it gains or loses its bad tooth part while still touching.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider)
    {
        GamePhases state = Game.Instance.GetManager<IGameplayManager>().GetCurrentGameState();
        if (state == GamePhases.DENT_CLIP && collider.name == COLLISION_OBJECT)
        {
            GameObject badToothPart = collider.gameObject.GetComponent<DentClipComponent>().badToothPart;

            if (badToothPart != null)
            {
                _anim.SetTrigger(STOP_SHAKE);
            }
            else
            {
                if (_anim.enabled)
                {
                    _anim.SetTrigger(START_SHAKE);
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.name == COLLISION_OBJECT)
        {
            if (_anim.enabled)
            {
                _anim.SetTrigger(STOP_SHAKE);
            }
        }
    }
    #endregion
}
