/*
 * While a page is shown, this moves a named scene object under this tutorial object, then puts it
 * back. SetEnable records the old parent and sibling index and, for a button, adds a listener that
 * advances the current page. SetDisable relies on that recorded state to undo both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TutorialSibling : TutorialObject
{
    private Transform _trParentOld;
    private int _iSiblingOld;
    public string strGameObject = null;
    [HideInInspector]
    public Transform _trTarget;												// Tutorial로 연결된 Target
    private UnityEngine.Events.UnityAction _action;
    private Button _button;

    public override void SetEnable()
    {
        if (string.IsNullOrEmpty(strGameObject))
				return;
        
        // The named object must be active when the page starts, because GameObject.Find returns
        // only active objects.
        _trTarget = GameObject.Find(strGameObject).transform;

        _trParentOld = _trTarget.parent;
        _iSiblingOld = _trTarget.GetSiblingIndex();

        // 원래 있던 장소에서 떼어낸다.
        _trTarget.SetParent(transform);

        // Button 일 경우에 onClick을 원래 페이지로 넘어간다고 선언함
        _button = _trTarget.GetComponent<Button>();
        if (null != _button)
        {
            _action = new UnityEngine.Events.UnityAction(TutorialManager.GetPageCur().GetComponent<TutorialPage>().ClickNextPage);
            _button.onClick.AddListener(_action);
        }
    }
    
    public override void SetDisable()
    {
        if (null == _trTarget)
            return;

        _trTarget.gameObject.SetActive(true);

        _trTarget.SetParent(_trParentOld);
        _trTarget.SetSiblingIndex(_iSiblingOld);

        if (null != _action)
        {
            _button.onClick.RemoveListener(_action);
            
            _button = null;
            _action = null;
        }
    }
}
