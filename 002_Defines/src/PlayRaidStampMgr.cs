/*
 * Queues player stamps and plays them one at a time through pooled PlayRaidStampIcon objects, only
 * in the EMERGENCY mission. PlayStampIcon starts a coroutine that loads the sprite from disk when
 * none is given. The coroutine then takes an icon in None from _iconList or instantiates one,
 * calls Ready and appends it to _readyIconList. Update takes icons from the front of that queue,
 * with at most one sliding in and at least 0.25 s between starts. When the incoming icon passes
 * the push point, Update stops the icon being shown so the new one replaces it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayRaidStampMgr : MonoBehaviour
{
    public List<PlayRaidStampIcon> _iconList;

    protected GameObject _goPlayRaidStampIconPrefab;

    protected float _fPlayDelayTime;
    protected List<PlayRaidStampIcon> _readyIconList;
    protected PlayRaidStampIcon _curInIcon;
    protected PlayRaidStampIcon _curShowIcon;
    protected PlayRaidStampIcon _curShow2Icon;
    
	// Use this for initialization
	void Start () 
    {
        // In any other mission the object is deactivated, so Update never runs and the lists stay
        // unset; PlayStampIcon checks the mission again for this reason.
        if (SMission._eMission == Defines.E_MISSION.EMERGENCY)
        {
            _iconList = new List<PlayRaidStampIcon>();
            _readyIconList = new List<PlayRaidStampIcon>();
            _goPlayRaidStampIconPrefab = Resources.Load("Prefab/Scene/SBattle/PlayRaidStampIcon", typeof(GameObject)) as GameObject;
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (_curShowIcon != null)
        {
            // Dropped once it starts sliding out, so Stop is not sent to it again.
            if (_curShowIcon.GetCurState() == PlayRaidStampIcon.eState.Out)
            {
                _curShowIcon = null;
            }
        }

        float fXPos = 0f;
        if (_curInIcon != null &&
            _curInIcon.IsArrived_PushPos(ref fXPos))
        {
            if (_curShowIcon != null)
            {
                // Sends the old icon out at quarter speed while the new one slides over it.
                _curShowIcon.Stop();
            }

            _curShowIcon = _curInIcon;

            _curInIcon = null;
        }

        // Counts down in unscaled time, so queued stamps still play at time scale 0.
        _fPlayDelayTime -= Time.unscaledDeltaTime;
        if (_fPlayDelayTime <= 0f)
        {
            _fPlayDelayTime = 0f;

            if (_readyIconList.Count > 0)
            {
                bool bIsPlay = false;
                int iCount = _iconList.Count;
                for (int i = 0; i < iCount; i++)
                {
                    // Checks every pooled icon, not just _curInIcon, so any icon still in In holds
                    // back the next one.
                    if (_iconList[i].GetCurState() == PlayRaidStampIcon.eState.In)
                    {
                        bIsPlay = true;
                    }
                }

                if (!bIsPlay)
                {
                    _curInIcon = _readyIconList[0];
                    _curInIcon.Play();
                    _fPlayDelayTime = 0.25f;
                    _readyIconList.RemoveAt(0);
                    ga.util.SingletonMono<SoundManager>.instance.Play(2191, null, false,
                                            -1, false, false);
                }
            }
        }
	}

    public void PlayStampIcon(string strImageName, Sprite image, string strName)
    {
        if (SMission._eMission != Defines.E_MISSION.EMERGENCY)
            return;

        if (_goPlayRaidStampIconPrefab == null)
            return;

        StartCoroutine(coPlayStamp(strImageName, image, strName));
    }

    IEnumerator coPlayStamp(string strImageName, Sprite image, string strName)
    {
        if (image == null)
        {
            // Reads img/ plus the given name under the persistent data path through a file URL,
            // checking once per frame until done.
            WWW wwwRes = new WWW("file:///" + Application.persistentDataPath + "/" + "img/" + strImageName);
            while (!wwwRes.isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            Texture2D texture = wwwRes.texture;
            // Vector2.zero puts the sprite's pivot at its bottom-left corner.
            image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        }

        int iCount = _iconList.Count;
        PlayRaidStampIcon curPlayStamp = null;
        // Takes the first icon in None. Picking it after the download wait, with no wait before
        // Ready below, keeps two calls from picking the same icon.
        for (int i = 0; i < iCount; i++)
        {
            if (curPlayStamp == null &&
                _iconList[i].GetCurState() == PlayRaidStampIcon.eState.None)
            {
                curPlayStamp = _iconList[i];
            }
        }

        if (curPlayStamp == null)
        {
            GameObject goPlayStamp = (GameObject)GameObject.Instantiate(_goPlayRaidStampIconPrefab);
            // Passing true keeps the world position when reparenting.
            goPlayStamp.transform.SetParent(transform, true);
            PlayRaidStampIcon cComp = goPlayStamp.GetComponent<PlayRaidStampIcon>();

            // Ready needs the fields set in the icon's Start, which runs a frame later, so this
            // waits for IsMade; the icon joins the list only then, so no other call picks it first.
            while (!cComp.IsMade())
            {
                yield return null;
            }

            _iconList.Add(cComp);
            curPlayStamp = cComp;
        }

        curPlayStamp.Ready(image, strName);

        // Icons wait here in Ready until Update plays them in arrival order.
        _readyIconList.Add(curPlayStamp);

        yield return null;
    }
}
