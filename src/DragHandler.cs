/*
 * Shared drag-and-drop base for tools on the current game page. A pointer-down plays a sound and
 * runs OnBeginDrag, and dragging moves the object toward the pointer through a Lerp coroutine. A
 * pointer-up runs OnEndDrag, which usually starts a coroutine that brings the object home and then
 * reports a finished phase to the page. Subclasses hook in through Init, StartDragAction,
 * DraggingAction and EndDragAction. Much per-tool behaviour is chosen by the GameObject's name, so
 * renaming an object changes what happens to it.
 */
using GameCore.Managers;
using UnityEngine;
using System.Collections;
using GameData;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour , IPointerUpHandler, IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    /// <summary>
    /// When false, OnDrag ignores pointer movement; some tools set it back to true in OnBeginDrag.
    /// </summary>
    public bool isDragActive = true;
    protected Vector3 _screenPoint;
    protected Vector3 _offset;
    /// <summary>
    /// Units per second before the extra factor of 2.5 applied in MoveToStartPosition.
    /// </summary>
    private float _backSpeedMotion = 5f;
    protected IGamepageFunctionality _gameplay;
    protected int _baseLayer;
    /// <summary>
    /// _coroutine holds the return-home run and _moveCoroutine the follow-the-pointer run; each is
    /// stopped before it is replaced.
    /// </summary>
    protected Coroutine _coroutine;
    protected Coroutine _moveCoroutine;
    protected SpriteRenderer _sprite;
    /// <summary>
    /// Tilt of 20 degrees around Z for a tool held in the hand.
    /// </summary>
    protected Vector3 _angleForToolInUse = new Vector3(0, 0, 20);
    protected Vector3 _startPositionAngle = new Vector3(0, 0, 0);
    private float _speed = 15f;
    /// <summary>
    /// False while MoveToStartPosition runs, which makes the begin, drag and end handlers return at
    /// once, so an object on its way home can't be grabbed.
    /// </summary>
    private bool _canDrag = true;
    private string TOOTHBRUSH_POINT = "ToothbrashPointer";
    protected int _dragLayer = -10;
    protected ITimerManager _timer;

    /// <summary>
    /// Assigns _gameplay and _timer before calling Init, so overrides that skip base.Init still
    /// have them.
    /// </summary>
    private void Start()
    {
        _gameplay = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
        _timer = GameApp.Game.Instance.GetManager<ITimerManager>();
        Init();
    }

    protected IEnumerator MoveToStartPosition(Vector3 startPosition)
    {
        // Loops until x and y are both within 0.001 of the target; z is not checked.
        while (gameObject.transform.localPosition.x > startPosition.x + 0.001f ||
               gameObject.transform.localPosition.x < startPosition.x - 0.001f ||
               gameObject.transform.localPosition.y > startPosition.y + 0.001f ||
               gameObject.transform.localPosition.y < startPosition.y - 0.001f)
        {
            _canDrag = false;
            // Vector2.MoveTowards drops z, so z is 0 during the move until the final assignment
            // restores startPosition's z. The step per frame is 5 × fixedDeltaTime × 2.5, which
            // with a fixed step of 0.02 s is 0.25 units.
            gameObject.transform.localPosition = Vector2.MoveTowards(gameObject.transform.localPosition, startPosition, _backSpeedMotion * Time.fixedDeltaTime *2.5f);
            yield return new WaitForEndOfFrame();
        }
        // Snaps exactly to the target, then unlocks dragging and plays a one-shot sound.
        gameObject.transform.localPosition = startPosition;
        _canDrag = true;
        C_Audio.f_PlayOneShot(10);
        // Reports which phase the returned tool ends. StoneTool ends phase 2 in the gorilla scene
        // and phase 1 elsewhere, and names not listed report nothing.
        switch (gameObject.name)
        {
            case "Zond": case "Toothbrush_Lion": case "Toothbrush_Gippo": case "Toothbrush_Gorilla":
                _gameplay.PhaseEnded(1);
                break;
            case "StoneTool":
                if (GameApp.Game.Instance.GetManager<ISceneManager>().GetCurrentScene() == GameData.Enumerators.GameScene.GORILLA_SCENE)
                    _gameplay.PhaseEnded(2);
                else
                    _gameplay.PhaseEnded(1);
                break;
            case "DentClip":
                _gameplay.PhaseEnded(2);
                break;
            case "LaserTool":
                _gameplay.PhaseEnded(3);
                break;
            case "PolishingMachine": case "Knife":
                _gameplay.PhaseEnded(4);
                break;
            case "Spray":
                _gameplay.PhaseEnded(5);
                break;
        }
    }
    
    public void OnBeginDrag(PointerEventData eventData)
    {
        // This is also reached from OnPointerDown with a null event, so it can run twice per grab;
        // stopping both coroutines first keeps a single mover alive.
        if (!_canDrag)
            return;
        StartDragAction();
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine); 
            _coroutine = null;
        }
        if (_moveCoroutine != null)
        {
            StopCoroutine(_moveCoroutine); 
            _moveCoroutine = null;
        }
        // Keeps the object's screen depth so the pointer converts to a world point at the same
        // distance from the camera; with _offset at zero, the object centres on the pointer.
        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        _offset = Vector3.zero; 
        // The page gets the grabbed object here; OnEndDrag clears it with null.
        _gameplay.SetPupilsTarget(gameObject);
        Vector3 mousePos3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y , _screenPoint.z);
        Vector3 newPos = Camera.main.ScreenToWorldPoint(mousePos3) + _offset; 
        _moveCoroutine = StartCoroutine(MoveToPoint(newPos));
        // Sets the pose in hand for each name (rotation, scale and flags on the brush and bracket
        // components). This runs after StartDragAction, so its rotation replaces any set there,
        // and XrayScreen also overrides the drag sorting order with -6.
        switch (gameObject.name)
        {
            case "Toothbrush": case "Toothbrush_Gippo": case "Toothbrush_Gorilla": case "Toothbrush_Lion":
                transform.Find(TOOTHBRUSH_POINT).GetComponent<BrushComponent>().isInHand = true;
                gameObject.transform.eulerAngles = _angleForToolInUse;
                gameObject.transform.localScale = Vector3.one;
                break;
            case "NewTooth":
                gameObject.transform.localScale = new Vector2(1.1f, 1.1f);
                break;
            case "Breckets":
                GetComponent<BrecketComponent>().isInHand = true;
                gameObject.transform.localScale = new Vector2(1.4f, 1.4f);
                break;
            case "XrayScreen":
                gameObject.transform.eulerAngles = _angleForToolInUse;
                gameObject.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
                isDragActive = true;
                _sprite.sortingOrder = -6;
                break;
            case "Spray":
                gameObject.transform.eulerAngles = _angleForToolInUse;
                gameObject.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
                isDragActive = true;
                break;
            case "PlombaTool":
                gameObject.transform.eulerAngles =new Vector3(0,0, 143);
                gameObject.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
                isDragActive = true;
                break;
            case "Syringe":
                gameObject.transform.eulerAngles =new Vector3(0,0, 165);
                gameObject.transform.localScale = Vector3.one;
                break;
            case "StoneTool": case "Ultraviolettool":
                gameObject.transform.eulerAngles =_angleForToolInUse;
                gameObject.transform.localScale = new Vector3(0.8f,0.8f,1f);
                break;
            default:
                gameObject.transform.eulerAngles =_angleForToolInUse;
                gameObject.transform.localScale = Vector3.one;
                break;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_canDrag)
            return;
        // Any return-home run is cancelled as soon as the pointer moves.
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine); 
            _coroutine = null;
        }
        if (isDragActive)
        {
            Vector3 mousePos3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y , _screenPoint.z);
            Vector3 newPos = Camera.main.ScreenToWorldPoint(mousePos3) + _offset;
            // The previous follow run is stopped before a new one starts toward the latest target.
            if (_moveCoroutine != null)
            {
                    StopCoroutine(_moveCoroutine);
            }
            // The air tool snaps straight to the pointer instead of easing, so its clamp in
            // DraggingAction works on the final position.
            if (gameObject.name == "AirToolDragger")
            {
                gameObject.transform.position = newPos;
            }
            else
            {
                _moveCoroutine = StartCoroutine(MoveToPoint(newPos));
            }
            DraggingAction();
        }
    }

    protected IEnumerator MoveToPoint(Vector3 targetPosition)
    {
        // Unity's Vector3 == allows a tiny tolerance, so the loop ends once the position is within
        // about 1e-5 of the target. Each frame covers deltaTime × 15 of the remaining gap, about a
        // quarter at 60 fps, so the move slows as it closes in.
        while (transform.position != targetPosition)
        {
            // If a return-home run is recorded, every coroutine on this component is stopped,
            // including this one.
            if (_coroutine != null)
            {
                    StopAllCoroutines(); 
                    _coroutine = null;
            }

            transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * _speed);
            yield return new WaitForEndOfFrame();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Ignored while the object is already on its way home.
        if (!_canDrag)
            return;
        if (_moveCoroutine != null)
        {
            StopCoroutine(_moveCoroutine); 
            _moveCoroutine = null;
        }
        // EndDragAction resets rotation and sorting order before the name switch, which may set
        // the rotation again.
        EndDragAction();
        _gameplay.SetPupilsTarget(null);
        // Chooses whether and where the object goes home. Most names use the PositionHolder spot
        // for their name, while NewTooth, Tampon and Breckets use a start position stored on their
        // own component.
        switch (gameObject.name)
        {
            case "Toothbrush":  case "Toothbrush_Gippo": case "Toothbrush_Gorilla": case "Toothbrush_Lion":
                transform.Find(TOOTHBRUSH_POINT).GetComponent<BrushComponent>().isInHand = false;
               _coroutine = StartCoroutine(MoveToStartPosition(PositionHolder.GetPositionByName(gameObject.name)));
               gameObject.transform.localScale = new Vector3(0.7f,0.7f, 1f);
               break;
            case "NewTooth":
                _coroutine = StartCoroutine(MoveToStartPosition(gameObject.transform.Find("SetObj").GetComponent<TeethComponent>().startPosition));
                gameObject.transform.localScale =new Vector3(1f, 1f, 1f);
                break;
            case "Tampon":
                _coroutine = StartCoroutine(MoveToStartPosition(gameObject.GetComponent<TamponComponent>().startPosition));
                gameObject.transform.localScale = new Vector3(0.9f,0.9f, 1f);
                break;
            case "Breckets":
                GetComponent<BrecketComponent>().isInHand = false;
                _coroutine = StartCoroutine(MoveToStartPosition(gameObject.GetComponent<BrecketComponent>().startPosition));
                gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                break;
            case "DentClip":
                var dentClip = transform.Find("CollisionObject").GetComponent<DentClipComponent>();
                // A clip that can't return stays where it was dropped, turned to the in-use angle.
                if (dentClip.canReturn)
                {
                    _coroutine = StartCoroutine(MoveToStartPosition(PositionHolder.GetPositionByName(gameObject.name)));
                    gameObject.transform.localScale =new Vector3(0.7f, 0.7f, 1f);
                }
                else
                {
                    gameObject.transform.eulerAngles =_angleForToolInUse;
                }
                break;
            // XrayScreen, AirToolDragger and WaterAndAirTool start no return here; a subclass's
            // EndDragAction may start one.
            case "XrayScreen":
                break;
            case "AirToolDragger": case "WaterAndAirTool":
              break;
            case "PlombaTool":
                var  plombaToolComponent = transform.Find("Spoon/Gel").GetComponent<PlombaToolComponent>();
                // When the gel component asks to ignore this end of drag, the tool stays where it
                // is, with the rotation EndDragAction gave it.
                if (!plombaToolComponent.IsIgnoreEndOfDrag)
                {
                    _coroutine = StartCoroutine(MoveToStartPosition(PositionHolder.GetPositionByName(gameObject.name)));
                    gameObject.transform.eulerAngles =new Vector3(0,0, 143);
                    gameObject.transform.localScale =new Vector3(0.7f, 0.7f, 1f);
                }
                break;
            case "StoneTool": case "Ultraviolettool":
                _coroutine = StartCoroutine(MoveToStartPosition(PositionHolder.GetPositionByName(gameObject.name)));
                gameObject.transform.localScale = new Vector3(0.6f,0.6f, 1f);
                break;
            default:
                _coroutine = StartCoroutine(MoveToStartPosition(PositionHolder.GetPositionByName(gameObject.name)));
                gameObject.transform.localScale = new Vector3(0.7f,0.7f, 1f);
                break;
        }
    }

    /// <summary>
    /// Виртуальный метод использования соответствующего скрипта в DragAndDrop системе
    /// </summary>
    public virtual void Init()
    {
        // The base version reads the order from this object's own SpriteRenderer, so it needs one;
        // the shown overrides pick their own renderers.
        _sprite = GetComponent<SpriteRenderer>();
        _baseLayer = _sprite.sortingOrder;
        _gameplay = GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as IGamepageFunctionality;
    }
    /// <summary>
    /// Виртуальный метод начала действия перемещения объекта
    /// </summary>
    public virtual void StartDragAction()
    {
        // Moves the sprite to the drag order, -10, while it is in hand; EndDragAction restores
        // _baseLayer.
        _sprite.sortingOrder = _dragLayer;
    }
    /// <summary>
    /// Виртуальный метод окончания действия перемещения объекта
    /// </summary>
    public virtual void EndDragAction()
    {
        gameObject.transform.eulerAngles = _startPositionAngle;
        _sprite.sortingOrder = _baseLayer;
    }
    /// <summary>
    /// Виртуальный метод действия в процессе перемещения объекта
    /// </summary>
    public virtual void DraggingAction()
    {
    }
    
    public void OnPointerDown(PointerEventData eventData)
    {
        // A press starts the drag at once, before any movement, by calling OnBeginDrag with a null
        // event; neither handler reads the event data.
        C_Audio.f_PlayOneShot(9);
        OnBeginDrag(null);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        // Release ends the drag even when no drag event fired.
        OnEndDrag(null);
    }

    /// <summary>
    /// Stops and clears both coroutines so other code can halt all movement; _canDrag is left as it
    /// is.
    /// </summary>
    public void StopMyCoroutines()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine); 
            _coroutine = null;
        }
        if (_moveCoroutine != null)
        {
            StopCoroutine(_moveCoroutine); 
            _moveCoroutine = null;
        }
    }
}
