using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OperateWhenLongTab : MonoBehaviour {
  //! 콜백 함수 타입 선언
  public delegate void UpdateButton();
  //! 콜백 함수
  UpdateButton _UpdateButton = null;

  //! 남은 시간
  float _fTermTime;

  //! 반복 간격 백업
  float _fBackUpTime;

  //! 포인터가 눌려 있는지 확인
  bool _IsPointerDown = false;

  /// <summary>
  /// Hold delay before repeats begin; reset to one second on every press and release.
  /// </summary>
  float fDELAY_TIME = 1.0f;

  void Update() {
    //! 포인터가 눌려 있다면 계산 식을 탄다
    if (_IsPointerDown) {
      //! 유저가 손가락을 누르고 있다가 1초 이후에 적용 되도록 설정한다
      fDELAY_TIME -= Time.deltaTime;

      // The repeat timer counts down only after the hold delay has run out, so a quick tap never
      // fires the callback.
      if (fDELAY_TIME <= 0.0f && null != _UpdateButton) {
        //! 시간 계산
        _fTermTime -= Time.deltaTime;

        //! 시간이 되었는지
        if (_fTermTime <= 0.0f) {
          // Reloading from the backup sets the repeat period; with the default interval of zero
          // the callback fires once per frame while held.
          _fTermTime = _fBackUpTime;
          //! 호출
          _UpdateButton();
        }
      }
    }
  }

  //! 버튼 콜백 함수
  public void SetButtonOperation(NUIButton btn, UpdateButton func, float fTermTime = 0.0f) {
    // Calling this again replaces the callback but keeps adding listeners, so repeated setup on
    // the same button stacks extra PointerDown and PointerUp entries.
    _UpdateButton = func;

    _fTermTime = fTermTime;
    _fBackUpTime = fTermTime;

    // The button object must already carry an EventTrigger; the listeners are appended to its
    // existing list.
    SetEventComponent(btn.gameObject);
  }

  //! 버튼에 이벤터 설정
  void SetEventComponent(GameObject go) {
    //! 유저가 손을 눌렀을 때
    EventTrigger trigger = go.GetComponent<EventTrigger>();
    EventTrigger.Entry entry = new EventTrigger.Entry();
    entry.eventID = EventTriggerType.PointerDown;
    entry.callback.AddListener( ( eventdata ) => { PointerDown( eventdata ); } );
    trigger.triggers.Add(entry);

    //! 유저가 손을 놓았을 때
    EventTrigger trigger2 = go.GetComponent<EventTrigger>();
    EventTrigger.Entry entry2 = new EventTrigger.Entry();
    entry2.eventID = EventTriggerType.PointerUp;
    entry2.callback.AddListener( ( eventdata ) => { PointerUp( eventdata ); } );
    trigger2.triggers.Add(entry2);
  }

  //! 포인터가 눌러졌을 때
  void PointerDown(BaseEventData eventData) {
    //! 타이머 초기 설정
    fDELAY_TIME = 1.0f;
    //! 포인터가 눌리는 중
    _IsPointerDown = true;
  }

  //! 포인터가 놓아졌을 때
  void PointerUp(BaseEventData eventData) {
    //! 타이머 초기 설정
    fDELAY_TIME = 1.0f;
    //! 포인터 해제
    _IsPointerDown = false;
  }
}
