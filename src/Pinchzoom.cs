/*
 * Zooms a canvas with a two-finger pinch. It changes scaleFactor by the change in finger distance
 * times zoomSpeed and keeps the result between 0.4 and 2.
 */
using UnityEngine;

public class Pinchzoom : MonoBehaviour
{
    public Canvas canvas;
    public float zoomSpeed = 0.001f;

    void Update()
    {
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

            // Spreading the fingers from 300 to 400 pixels apart gives a Diff of -100, which
            // raises the scale by 0.1 at the default speed.
            float Diff = prevMagnitude - currentMagnitude;

            canvas.scaleFactor -= Diff * zoomSpeed;
            canvas.scaleFactor = Mathf.Clamp(canvas.scaleFactor, 0.4f, 2f);
        }

    }


}
