using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// --> Sits on a Slider : tells when the user lets the handle go (SliderGameList snaps to the nearest game)
public class SliderDrag : MonoBehaviour, IEndDragHandler
{
    public event Action<float> EndDrag;

    public void OnEndDrag(PointerEventData eventData)
    {
        Slider slider = GetComponent<Slider>();
        if (slider != null && EndDrag != null)
        {
            EndDrag(slider.value);
        }
    }
}
