/*
 * Drag behaviour for the air tool. While it is dragged, the AirTool sprite and its Wire child get
 * high sorting orders, and the object is kept inside a box of local positions. On release their
 * orders and rotation are restored and the tool eases back to its PositionHolder spot. A
 * pointer-up also triggers the child AirToolComponent when it has a cached collider.
 */
using GameData;
using UnityEngine;
using UnityEngine.EventSystems;

public class AirToolDragComponent : DragHandler, IDragComponent, IPointerUpHandler
{
    int _baseWireLayer;
    private int _topLayer = -18;
    private float _maxHeightDist;
    private float _maxWidthDist = 5.0f;
    private float _minWidthDist = -1f;
    private SpriteRenderer _wireSprite;

    public override void Init()
    {
        _sprite = transform.Find("AirTool").GetComponent<SpriteRenderer>();
        _wireSprite = _sprite.transform.Find("Wire").GetComponent<SpriteRenderer>();
        _baseLayer = _sprite.sortingOrder;
        _baseWireLayer = _wireSprite.sortingOrder;
    }
    
    public override void StartDragAction()
    {
        _sprite.sortingOrder = _topLayer;
        // The wire goes one order below the tool, at -19, so it draws just behind it.
        _wireSprite.sortingOrder = _topLayer - 1;
        // OnBeginDrag calls this before its name switch, and that switch may set the rotation
        // again.
        gameObject.transform.eulerAngles = Vector3.zero;
    }

    public override void EndDragAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _sprite.sortingOrder = _baseLayer;
        _wireSprite.sortingOrder = _baseWireLayer;
        // OnEndDrag starts no return of its own for the name AirToolDragger, so for that name this
        // coroutine is what brings the tool home.
        _coroutine = StartCoroutine(MoveToStartPosition(PositionHolder.GetPositionByName(gameObject.name)));
    }
    
    public override void DraggingAction()
    {
        // The tool's y is held at or below _maxHeightDist, which nothing assigns, so the limit is
        // 0. Its x is held between -1 and 5, so a local x of 6.2 becomes 5, and each clamp also
        // sets z to 0.
        if (gameObject.transform.localPosition.y >= _maxHeightDist)
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, _maxHeightDist,0);
        
        if (gameObject.transform.localPosition.x >= _maxWidthDist)
            gameObject.transform.localPosition = new Vector3(_maxWidthDist, gameObject.transform.localPosition.y, 0);
        
        if (gameObject.transform.localPosition.x <= _minWidthDist)
            gameObject.transform.localPosition = new Vector3(_minWidthDist, gameObject.transform.localPosition.y, 0);  
    }

    /// <summary>
    /// This class lists IPointerUpHandler again, so the event system's pointer-up lands here
    /// instead of in DragHandler.OnPointerUp, and this release does not call OnEndDrag.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        var airTool = transform.Find("AirTool").GetComponent<AirToolComponent>();
        if (airTool.colliderCache != null)
        {
            airTool.ToolActivation();
        }
    }
}
