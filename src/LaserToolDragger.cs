/*
 * Drag behaviour for the laser: its LaserBeen beam child is shown only while the tool is dragged,
 * and it is drawn one order above the tool.
 */
using GameData;
using UnityEngine;

public class LaserToolDragger : DragHandler, IDragComponent
{
    private GameObject _beam;
    private SpriteRenderer _tool;
    private SpriteRenderer _beamSprite;
    private int _topLayer = -10;

    public override void Init()
    {
        _tool = transform.GetComponent<SpriteRenderer>();
        _beam = gameObject.transform.Find("LaserBeen").gameObject;
        _beamSprite = _beam.GetComponent<SpriteRenderer>();
        _baseLayer = _tool.sortingOrder;
    }
    
    public override void StartDragAction()
    {
        _beam.SetActive(true);
        _tool.sortingOrder = _topLayer;
        _beamSprite.sortingOrder = _topLayer+1;
    }

    public override void EndDragAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _tool.sortingOrder = _baseLayer;
        // On release the beam goes back to one above the tool's resting order and is hidden.
        _beamSprite.sortingOrder = _baseLayer+1;
        _beam.SetActive(false);
    }
    
    public override void DraggingAction()
    {
    }
}
