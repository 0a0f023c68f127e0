/*
 * Pans the camera holder sideways while the left mouse button is dragged. Update turns pointer
 * motion into a target x and restarts MoveToPosition. MoveToPosition eases the holder toward that
 * target each frame while keeping its LeftCamPoint and RightCamPoint children inside the room's
 * LeftBlockPoint and RightBlockPoint. Presses and releases also pause and resume the current
 * page's camera follow through ICameraFollowFunctionality. Movement happens only while IsDragable
 * is true, and Start sets it to false.
 */
using System.Collections;
using GameCore.Managers;
using GameData;
using UnityEngine;

public class CameraDrag : MonoBehaviour
{
    private Coroutine _coroutine;
    private Vector3 _endPosition;
    private Vector3 _dragStart;
    private Vector3 _cursorPositionCache;
    /// <summary>
    /// The cam points mark the view's edges; half the distance between them is the half-width used
    /// to keep the view inside the block points.
    /// </summary>
    private Transform _leftCamPoint;
    private Transform _rightCamPoint;
    private Transform _rightBlockPoint;
    private Transform _leftBlockPoint;
    private ICameraFollowFunctionality _cameraFollow;

    public bool IsDragable { get; set; }

    public bool IsDragging { get; set; }

    private void Start()
    {
        _leftCamPoint = gameObject.transform.Find("LeftCamPoint");
        _rightCamPoint = gameObject.transform.Find("RightCamPoint");
        _rightBlockPoint = GameObject.Find("Game/BackgroundHolder/Room/RightBlockPoint").transform;
        _leftBlockPoint = GameObject.Find("Game/BackgroundHolder/Room/LeftBlockPoint").transform;
        IsDragable = false;
        IsDragging = false;
        // The current page must implement ICameraFollowFunctionality; otherwise the as cast leaves
        // this null and Update fails on the first click.
        _cameraFollow =
            GameApp.Game.Instance.GetManager<IUIManager>().GetCurrentPage() as ICameraFollowFunctionality;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Only the x of the press point is used; y and z come from the holder, so the pan
            // stays horizontal.
            _dragStart = new Vector3(newPos.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
            IsDragging = true;
            // Follow is switched during a press only when the page reports it is scrolling and
            // following; the release branch switches it back under the matching condition.
            if (_cameraFollow.IsScrollingNow() && _cameraFollow.IsFollowing())
                _cameraFollow.SwitchFollowPossibility();
        }
        
        if (Input.GetMouseButtonUp(0))
        {
            StopMyCoroutine();
            IsDragging = false;
            if (_cameraFollow.IsScrollingNow() && !_cameraFollow.IsFollowing())
                _cameraFollow.SwitchFollowPossibility();
        }
        
        if (Input.GetMouseButton(0))
        {
            var newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            
            // No new target is computed while the pointer's world point is unchanged.
            if (_cursorPositionCache != newPos)
            {
                // The offset is start x minus pointer x, so moving the pointer right gives a
                // negative offset and moves the holder left.
                var newDragDist = _dragStart.x - newPos.x;
                _endPosition = new Vector3(gameObject.transform.localPosition.x + newDragDist, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

                if (_dragStart.x == _endPosition.x)
                {
                    return;
                }

                // Each new target replaces the pan that is already running.
                StopMyCoroutine();

                _coroutine = StartCoroutine(MoveToPosition());
            }

            _cursorPositionCache = newPos;
        }
    }

    private IEnumerator MoveToPosition()
    {
        while (gameObject.transform.localPosition.x != _endPosition.x)
        {
            if (!IsDragable)
            {
                yield break;
            }

            // When the right edge is within 0.1 of the right block or past it, the holder steps
            // left 0.01 per frame and keeps its target until it is clear.
            if (_rightCamPoint.position.x + 0.1f > _rightBlockPoint.position.x)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - 0.01f, gameObject.transform.localPosition.y,
                    gameObject.transform.localPosition.z);
                yield return new WaitForEndOfFrame();
            }
            else if (_leftCamPoint.position.x - 0.1f < _leftBlockPoint.position.x)
            {
                // This is the mirror case on the left, but the target is reset to the current
                // spot, so the loop condition fails and the pan ends after this step.
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + 0.01f, gameObject.transform.localPosition.y,
                    gameObject.transform.localPosition.z);
                _endPosition = gameObject.transform.localPosition;
                yield return new WaitForEndOfFrame();
            }
            else
            {
                // Example: cam points at -4 and 4 give a half-width of 4. With the left block at
                // -10, any target x at or below -6 is replaced by -10 + 4 + 0.1 = -5.9, so the
                // left edge settles just inside the block.
                if (_endPosition.x - (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2 <= _leftBlockPoint.position.x)
                {
                    gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, new Vector3(_leftBlockPoint.position.x + (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2 +0.1f, _endPosition.y, _endPosition.z), Time.deltaTime * 10);
                } else if (_endPosition.x + (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2>= _rightBlockPoint.position.x)
                {
                    gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, new Vector3(_rightBlockPoint.position.x - (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2 -0.1f, _endPosition.y, _endPosition.z), Time.deltaTime * 10);
                }
                else
                {
                    // Each frame covers deltaTime × 10 of the remaining gap; the loop ends only
                    // when x equals the target exactly.
                    gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, _endPosition, Time.deltaTime * 10);
                }

                yield return new WaitForEndOfFrame();
            }
        }
    }

    public void StopMyCoroutine()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
            _coroutine = null;
        }
    }

    public bool CheckIsDragging()
    {
        return IsDragging;
    }

    /// <summary>
    /// Stops any running pan when the holder is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        StopMyCoroutine();
    }
}
