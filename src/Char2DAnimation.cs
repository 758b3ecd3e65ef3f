/*
 * Drives a board piece's DOTween animations: a looping idle pulse on the Y scale, a jump onto a
 * board space, and a finishing hop with a spin. SetPlayerCharSpawn stores the id, parents the
 * piece under a board transform and starts the idle loop. OnEnable and OnDisable resume and pause
 * that loop. isJumping reports whether the last move jump is still playing.
 */
using UnityEngine;
using DG.Tweening;

public class Char2DAnimation : CachingMonoBehaviour
{
    private const float _Duration = 0.50f;
    private const float _JumpPower = 0.25f;
    private const float _JumpLocalPower = 100.0f;
    private const float _CharScaleY = 1.1f;

    private int _iCharPID;
    private Tweener _MyTween = null;
    private Sequence _JumpSequence = null;

    public int iCharPID { get { return _iCharPID; } }
    /// <summary>
    /// True only while a sequence from MoveAndJumpAnimation exists and is playing; a fresh spawn
    /// clears it, so this reads false.
    /// </summary>
    public bool isJumping { get { return _JumpSequence != null && _JumpSequence.IsPlaying(); } }

    protected override void OnDestroy()
    {
        _MyTween = null;
        _JumpSequence = null;
        base.OnDestroy();
    }
    void OnEnable() { if (_MyTween != null) _MyTween.Play(); }
    void OnDisable() { if (_MyTween != null) _MyTween.Pause(); }

    public void SetPlayerCharSpawn(int pid, Transform trBoard)
    {
        _iCharPID = pid;

        _JumpSequence = null;
        SetActive(true);
        SetOnBoard(trBoard);
        CharAnimation();
    }

    public void SetOnBoard(Transform trBoard) { SetParent(trBoard, cachingTR); }
    public Vector3 GetWorldPosition() { return cachingTR.position; }

    void CharAnimation()
    {
        if (_MyTween == null)
        {
            // The pulse is built once and kept; later calls only resume it. It scales Y toward 1.1
            // over 0.5 s and back, looping without end (-1).
            _MyTween = cachingTR.DOScaleY(_CharScaleY, _Duration);
            _MyTween.SetLoops(-1, LoopType.Yoyo);
        }
        else
            _MyTween.Play();
    }
    /// <summary>
    /// Target is converted into the parent's local space before the jump, so the hop lands on
    /// the board space's world position whatever the parent is.
    /// </summary>
    public void MoveAndJumpAnimation(Transform trBoard, TweenCallback funcMoveCompleted)
    {
        Vector3 LocalPos = cachingTR.parent != null ? cachingTR.parent.InverseTransformPoint(trBoard.position) : trBoard.position;
        // One bounce 100 local units high over 0.7 s, easing out; the callback runs on landing.
        _JumpSequence = cachingTR.DOLocalJump(LocalPos, _JumpLocalPower, 1, 0.7f).SetEase(Ease.OutCubic).OnComplete(funcMoveCompleted);
    }
    public void CompleteAnimation(TweenCallback completecallback)
    {
        Transform goble = cachingTR;
        // Jumps in place, and at the same time spins 1440 degrees (four turns) over the same 0.5
        // s; the callback hangs on the spin.
        goble.DOLocalJump(goble.localPosition, _JumpLocalPower, 1, 0.5f);
        goble.DORotate(new Vector3(0.0f, 1440.0f, 0.0f), 0.5f, RotateMode.FastBeyond360).OnComplete(completecallback);
    }
}
