/*
 * Drag behaviour for the drill. The tool sprite and its BorRotation child move to a high sorting
 * order while dragged, with the rotator one below the tool. On release both go back and the
 * rotation is reset.
 */
using GameData;
using UnityEngine;

class BormachineDragComponent : DragHandler
{
    private const string ROTATOR = "BorRotation";
    private SpriteRenderer _toolSprite;
    private SpriteRenderer _rotatorSprite;
    private int _topLayer = -10;

    public override void Init()
    {
        _toolSprite = GetComponent<SpriteRenderer>();
        _baseLayer = _toolSprite.sortingOrder;
        _rotatorSprite = _toolSprite.transform.Find(ROTATOR).GetComponent<SpriteRenderer>();
    }
    
    public override void StartDragAction()
    {
        _toolSprite.sortingOrder = _topLayer;
        _rotatorSprite.sortingOrder = _topLayer - 1;
    }

    public override void EndDragAction()
    {
        _toolSprite.sortingOrder = _baseLayer;
        // The rotator goes to one below the tool's resting order rather than to an order saved for
        // it.
        _rotatorSprite.sortingOrder = _baseLayer - 1;
        gameObject.transform.eulerAngles = _startPositionAngle;
    }
}
