/*
 * Turns a JSON adjutant notice into display text. The numeric messageId picks a localized format
 * string, and the type decides how the param field is parsed and filled into it. Tutorial types
 * use the format as is, while other types parse param as an episode or base id, or as an
 * "id/number" pair, and look up names through TextManager. Any exception yields a fixed
 * decode-error string instead of propagating.
 */
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;



public class AdjutantMessageExtended : MonoBehaviour
{
    
    public AdjutantMessageExtended()
    {
    }

    /// <summary>
    /// Values of the JSON messageId field; getMessage adds each to 200100 to find its format text,
    /// so type 2 reads text id 200102.
    /// </summary>
    public static int AdjutantMessageType_StoryMission =2;
    public static int AdjutantMessageType_StoryMissionDifficulty =3;
    public static int AdjutantMessageType_Dentan =5;
    public static int AdjutantMessageType_FriendIncreaseCount =7;
    public static int AdjutantMessageType_MultipleStoryMission =10;
    public static int AdjutantMessageType_MultipleDentan =13;
    public static int AdjutantMessageType_TutorialUI11False =14;
    public static int AdjutantMessageType_TutorialUI12False =15;
    public static int AdjutantMessageType_TutorialUI13False =16;
    public static int AdjutantMessageType_TutorialUI14False =17;
    public static int AdjutantMessageType_VeryHardOpen =18;
    public static int AdjutantMessageType_OpenNewBase =19;

    /// <summary>
    /// Returns an empty string when the type has no format text or matches none of the branches
    /// below; param is read only inside the branch that needs it.
    /// </summary>
    public static string processDecodeJson(string jsonStr)
    {
        string message = string.Empty;

        try
        {
            SimpleJSON.JSONNode json = SimpleJSON.JSON.Parse(jsonStr);
            int type = json["messageId"].AsInt;

            string format = getMessage(type);
            if (format.Length == 0)
            {
                return string.Empty;
            }

            // These four types show their format text without any substitution.
            if (AdjutantMessageType_TutorialUI11False == type ||
                AdjutantMessageType_TutorialUI12False == type ||
                AdjutantMessageType_TutorialUI13False == type ||
                AdjutantMessageType_TutorialUI14False == type)
        	{
                message = format;
	        }
            else if (AdjutantMessageType_FriendIncreaseCount == type)
            {
                // 하단 일치
                string param = (string)json["param"];
                message = string.Format(format, param);

            }
            else if (AdjutantMessageType_StoryMission == type ||
                     AdjutantMessageType_Dentan == type)
            {
                // 스토리 에피소드 XX 클리어 하였다.
                // XX 단장 (부)단장 다녀왔다.
                string param = (string)json["param"];                
                int episode = int.Parse( param );
                message = string.Format(format, TextManager.Get(episode, TextManager.E_TYPE.EPISODE).strText);

            }
            else if (AdjutantMessageType_MultipleStoryMission == type ||
                     AdjutantMessageType_MultipleDentan == type)
            {
                // 스토리 에피소드 XX에서 YY회 전투했다.
                // XX 단장 (부)단장 다녀왔다. 횟수 YY회
                string param = (string)json["param"];
                // param holds two numbers joined by a slash, such as "12/3": episode 12's name
                // fills {0} and the count 3 fills {1}; a missing slash makes infoString[1] throw
                // and lands in the catch.
                string[] infoString = param.Split('/');
                int episode = int.Parse(infoString[0]);
                int count = int.Parse(infoString[1]);
                message = string.Format(format, TextManager.Get(episode, TextManager.E_TYPE.EPISODE).strText, count);
            }

            else if (AdjutantMessageType_StoryMissionDifficulty == type ||
                     AdjutantMessageType_VeryHardOpen == type)
            {
                // 스토리 에피소드 XX의 YY난이도를 클리어 하였다.
                // 에피XX VeryHard가 개렸다.
                string param = (string)json["param"];
                string[] infoString = param.Split('/');
                int episode = int.Parse(infoString[0]);
                int difficulty = int.Parse(infoString[1]);
                string episodeStr = TextManager.Get(episode, TextManager.E_TYPE.EPISODE).strText;
                // Here the difficulty picks its own format text, which replaces the messageId
                // format entirely, so difficulty 2 reads text id 200202 and only the episode name
                // is filled in.
                string difficultyStr = getDifficultyMessage(difficulty);
                message = string.Format(difficultyStr, episodeStr);
            }
            else if (AdjutantMessageType_OpenNewBase == type)
            {
                // 기지 XX 오픈 하였다. 
                string param = (string)json["param"];
                int baseID = int.Parse(param);
                message = string.Format(format, TextManager.Get(baseID, TextManager.E_TYPE.BASEMENT).strText);
            }

        }
        catch
        {
            // Covers malformed JSON, non-numeric param values and failed text lookups alike.
            message = "Decode Error - Exception";
        }


        return message;
    }

    private static string getMessage(int messageId)
    {
        // A missing text entry gives an empty string, which processDecodeJson treats as no message
        // for that type.
        int id = 200100 + messageId;

        TextManager.NewAddTextData data = TextManager.GetNewAddText(id);
        if (data == null)
        {
            return string.Empty;
        }

        return data.strText;
    }

    private static string getDifficultyMessage(int difficulty)
    {
        // Difficulty texts sit in a separate block at 200200 plus the difficulty value.
        int id = 200200 + difficulty;

        TextManager.NewAddTextData data = TextManager.GetNewAddText(id);
        if (data == null)
        {
            return string.Empty;
        }

        return data.strText;
    }
}
