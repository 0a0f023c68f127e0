/*
 * Drag behaviour for the dent clip: it raises the two front-part sprites and any item held at
 * HolderPoint while dragged, and puts their orders back on release.
 */
using UnityEngine;

class DentClipDragComponent : DragHandler, IDragComponent
{
    private int _topBaseLayer;
    private int _bottomBaseLayer;
    private int _topLayer = -9;
    private SpriteRenderer _topSprite;
    private SpriteRenderer _bottomSprite;
    private Transform _holderPoint;

    public override void Init()
    {
        _topSprite = transform.Find("Structure/FrontPart1").GetComponent<SpriteRenderer>();
        _bottomSprite = transform.Find("Structure/FrontPart2").GetComponent<SpriteRenderer>();
        _topBaseLayer = _topSprite.sortingOrder;
        _bottomBaseLayer = _bottomSprite.sortingOrder;
        _holderPoint = transform.Find("HolderPoint");
    }
    
    public override void StartDragAction()
    {
        _topSprite.sortingOrder = _topLayer;
        // The bottom part is given the top part's resting order, and the held item goes one below
        // the top part, at -10.
        _bottomSprite.sortingOrder = _topBaseLayer;
        // Only the first child of HolderPoint is adjusted; an empty holder is skipped.
        if (_holderPoint.childCount != 0)
        {
            _holderPoint.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = _topLayer-1;
        }
    }

    public override void EndDragAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _topSprite.sortingOrder = _topBaseLayer;
        _bottomSprite.sortingOrder = _bottomBaseLayer;
        if (_holderPoint.childCount != 0)
        {
            // On release the held item goes one order below the top part's resting order.
            _holderPoint.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder = _topBaseLayer-1;
        }
    }
    
    public override void DraggingAction()
    {
    }
}
