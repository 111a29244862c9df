#region // 사운드 출력 정보

public class SoundOutputData
{
	public class Param
    {
        /// <summary>string] 음악 이름</summary>
        public string strName;
        /// <summary>int] audio.xls의 CueSheet과 연동되는 아이디값</summary>
        public int iSoundId;
    }

    public Table<string, Param> param = new Table<string,Param>();
    public Table<int, Param> parambyidx = new Table<int, Param>();

    public SoundOutputData()
    {
        int before = 0;

        try
        {
            string strFileName = "soundoutput";
            if (!SharedData.dicDatasAudio.ContainsKey(strFileName))
            {
                return;
            }

            byte[] b = SharedData.dicDatasAudio[strFileName];
            CIn cin = new CIn(b);
            int rows = cin.ReadInt();
            int columns = cin.ReadInt();
            cin.ReadBytes(columns * 2);

            if (columns != 2)
            {
                string info = strFileName + "\n" + "number of columns is wrong" + "\n"
                            + string.Format("old:{0} != new:{1}", columns, 2);
                PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), info, PopupError.E_ACTION.NONE);
                return;
            }

            for (int i = 0; i < rows; ++i)
            {
                before = i;
                Param tbdata = new Param();

                int strLen = cin.ReadInt();

                tbdata.strName = cin.ReadString(strLen);
                tbdata.iSoundId = cin.ReadInt();

                param.Add(tbdata.strName, tbdata);

                if (parambyidx.Find(tbdata.iSoundId) == null)
                {
                    parambyidx.Add(tbdata.iSoundId, tbdata);
                }
                else
                {
#if UNITY_EDITOR
                    UnityEngine.Debug.Log("ScriptSoundOutput.cs / 중복되는 Id 존재 : " + tbdata.iSoundId);
#endif
                }
            }
        }
        catch (System.Exception e)
        {
            PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", before), PopupError.E_ACTION.NONE);
        }
    }
}

#endregion

#region // 베이스에 따른 음악 재생

public class SoundOnBase
{
    public class Param
    {
        /// <summary>베이스 아이디</summary>
        public int iBaseId;
        /// <summary>낮 음악</summary>
        public int iBaseDay;
        /// <summary>해질녘 음악</summary>
        public int iBaseSunset;
        /// <summary>밤 음악</summary>
        public int iBaseNight;
        /// <summary>연구실 음악</summary>
        public int iDevelop;
        /// <summary>개발의 방 음악</summary>
        public int iGrowth;
    }

    public Table<int, Param> param = new Table<int, Param>();

    public SoundOnBase()
    {
        int before = 0;

        try
        {
            string strFileName = "onBase";
            if (!SharedData.dicDatasAudio.ContainsKey(strFileName))
            {
                return;
            }

            byte[] b = SharedData.dicDatasAudio[strFileName];
            CIn cin = new CIn(b);
            int rows = cin.ReadInt();
            int columns = cin.ReadInt();
            cin.ReadBytes(columns * 2);

            if (columns != 6)
            {
                string info = strFileName + "\n" + "number of columns is wrong" + "\n"
                            + string.Format("old:{0} != new:{1}", columns, 6);
                PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), info, PopupError.E_ACTION.NONE);
                return;
            }

            for (int i = 0; i < rows; ++i)
            {
                before = i;
                Param tbdata = new Param();

                tbdata.iBaseId = cin.ReadInt();
                tbdata.iBaseDay = cin.ReadInt();
                tbdata.iBaseSunset = cin.ReadInt();
                tbdata.iBaseNight = cin.ReadInt();
                tbdata.iDevelop = cin.ReadInt();
                tbdata.iGrowth = cin.ReadInt();

                param.Add(tbdata.iBaseId, tbdata);
            }
        }
        catch (System.Exception e)
        {
            PopupError.InstantiatePopupWithLog(UnityEngine.GameObject.Find("overlay"), this.ToString() + "\n" + string.Format("<color=#ff0000>{0}</color>", e) + string.Format("\n<color=#ffff00>Line Is {0}</color>", before), PopupError.E_ACTION.NONE);
        }
    }
}

#endregion
