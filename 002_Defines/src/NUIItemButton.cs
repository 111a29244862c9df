/*
 * A Button that raises onLongPress after being held for one second and remembers the pointer data
 * of the last pointer to enter it. fPressTime also serves as the running flag. OnPointerDown sets
 * it to a small positive value so Update starts counting, and firing or OnPointerUp sets it to
 * zero, so the event fires at most once per press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class NUIItemButton : Button
{
    private const float LONG_PRESS = 1f;

    public int iTag = 0;
    public object objTag;

    private float fPressTime = 0f;
    public bool bLongPressed = false;
    private GameObject _goBaseIcon;

    [System.Serializable]
    public class ButtonLongPressedEvent : UnityEngine.Events.UnityEvent { }

    private bool _bEnterPointer = false;
    private PointerEventData _ptEventData;

    public ButtonLongPressedEvent onLongPress = new ButtonLongPressedEvent();

    void Update()
    {
        if (0f < fPressTime)
        {
            fPressTime += Time.deltaTime;
            if (LONG_PRESS <= fPressTime)
            {
                onLongPress.Invoke();
                
                bLongPressed = true;
                fPressTime = 0f;
            }
        }
    }

    public override void OnMove(AxisEventData eventData) {
        base.OnMove(eventData);
        Debug.LogBlue("OnMove");
    }
    public override void OnPointerDown(PointerEventData eventData){
        base.OnPointerDown(eventData);
        // This is 0.01 rather than 0 because Update counts only while the value is above zero.
        fPressTime = 0.01f;
        bLongPressed = false;
}
    public override void OnPointerEnter(PointerEventData eventData) { base.OnPointerEnter(eventData);
        _bEnterPointer = true;
        // The stored data is kept after the pointer leaves, and GetPointerData returns it until
        // another enter replaces it.
        _ptEventData = eventData;
    }
    public override void OnPointerExit(PointerEventData eventData) { base.OnPointerExit(eventData);
        _bEnterPointer = false;
    }
    public override void OnPointerUp(PointerEventData eventData) { base.OnPointerUp(eventData);
        fPressTime = 0f;
        bLongPressed = false;
    }
    public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); 
}

    public PointerEventData GetPointerData()
    {
        if ( null != _ptEventData ) {
            return _ptEventData;
        }
        return null;
    }

    public Transform GetThisTransform()
    {
        // Returns null unless a pointer is currently over the button.
        if( _bEnterPointer )
        {
            return this.transform;
        }
        return null;
    }

    public GameObject getBaseIcon()
    {
        // Expects a direct child named "icon"; if there is none, FindChild returns null and
        // reading gameObject throws.
        _goBaseIcon = transform.FindChild("icon").gameObject;
        return _goBaseIcon;
    }
 

}
