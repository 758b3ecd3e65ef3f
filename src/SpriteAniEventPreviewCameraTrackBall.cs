/*
 * Orbits a preview camera with the mouse. setCamera places the trackball and puts the camera at a
 * fixed local distance, facing the trackball. Between onMouseDown and onMouseUp, each onMouseDrag
 * turns the trackball about its y axis by the horizontal mouse delta. initRotation restores the
 * starting pose. setCamera must run first, because the other methods rely on the camera transform
 * it stores.
 */
using UnityEngine;

public class SpriteAniEventPreviewCameraTrackBall : MonoBehaviour
{
    private bool            _isDown;
    private Transform       _trCamera;
    private float           _camLen;
    private Vector3         _trackBallEuler;
    private Vector2         _oldMousePos;
    private Vector3         _initTrackBallLocalPos;

    public void setCamera(Transform trCamera, float camLen, Vector3 trackBallLocalPos)
    {
        _trCamera = trCamera;
        _camLen = camLen;
        _initTrackBallLocalPos = trackBallLocalPos;
        transform.localPosition = trackBallLocalPos;

        setCameraTransform();
    }

    public void initRotation()
    {
        _trackBallEuler = Vector3.zero;
        transform.rotation = Quaternion.Euler(_trackBallEuler);

        transform.localPosition = _initTrackBallLocalPos;

        setCameraTransform();
    }

    public void onMouseDrag(ref Vector2 mousePos)
    {
        if (_isDown == false)
            return;

        Vector2 delta = mousePos - _oldMousePos;
        _oldMousePos = mousePos;

        // Turns one degree per unit of horizontal delta, so a 20-unit drag turns 20 degrees;
        // vertical movement is ignored.
        _trackBallEuler.y += delta.x;

        transform.rotation = Quaternion.Euler(_trackBallEuler);
    }

    public void onMouseDown(ref Vector2 mousePos)
    {
        _isDown = true;
        _oldMousePos = mousePos;
    }

    public void onMouseUp(ref Vector2 mousePos)
    {
        _isDown = false;
    }

    private void setCameraTransform()
    {
        _trCamera.transform.localPosition = new Vector3(0, 0, _camLen);
        // Points from the camera toward the trackball; LookRotation then turns the camera to face
        // it.
        Vector3 trackBallToCamDir = transform.position - _trCamera.position;
        trackBallToCamDir.Normalize();

        _trCamera.transform.localRotation = Quaternion.LookRotation(trackBallToCamDir);
    }
}
