/*
 * Spins targetObj about the world Y axis from horizontal drags, lets it coast to a stop after
 * release, and otherwise turns it 0.5 degrees per physics step.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragDamp : MonoBehaviour , IDragHandler, IPointerDownHandler
{
    public float speed = 6;
    private bool onDrag = false;
    public Transform targetObj;
    float tempSpeed = 0;

    float axisX = 0.0f;
    float axisY = 0.0f;
    float cXY;

    public void OnPointerDown(PointerEventData eventData)
    {
        axisX = 0f;
        axisY = 0f;
    }

    public void OnDrag(PointerEventData eventData)
    {
        onDrag = true;
        axisX = -Input.GetAxis("Mouse X");
        axisY = Input.GetAxis("Mouse Y");

        // Drag magnitude, forced to 1 when zero so the decay in Rigid never divides by zero; a
        // larger drag makes the coast last longer.
        cXY = Mathf.Sqrt(axisX * axisX + axisY * axisY);
        if (cXY == 0)
        {
            cXY = 1;
        }
    }

    public void ResetSpeed()
    {
        tempSpeed = 0;
    }

    float Rigid()
    {
        if (onDrag)
        {
            tempSpeed = speed;
        }
        else if (tempSpeed > 0)
        {
            tempSpeed -= speed * 2 * Time.deltaTime / cXY;
        }
        else
        {
            tempSpeed = 0;
        }
        return tempSpeed;
    }

    void FixedUpdate()
    {
        if (targetObj != null)
        {
            // Horizontal input is clamped to ±speed/4 and scaled by the current speed: with speed
            // 6 the turn is at most 1.5 × 6 = 9 degrees per step, and after release the speed
            // drops by 12 × fixedDeltaTime / cXY each step.
            targetObj.Rotate(new Vector3(0, Mathf.Min(Mathf.Max(-speed / 4, axisX), speed / 4)) * Rigid(), Space.World);

            if (!Input.GetMouseButton(0))
            {
                onDrag = false;
            }

            if (!onDrag)
            {
                targetObj.Rotate(new Vector3(0,0.5f,0));
            }
        }
    }

  }
