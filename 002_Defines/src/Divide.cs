/*
 * Creates a divider object from a prefab under a parent, places it below a benchmark rect by a
 * count of 60-unit lines, and can reposition it through AppUI.
 */
using UnityEngine;

public class Divide : MonoBehaviour
{
    public Divide()
    {
    }
    static GameObject _go = null;
    public static GameObject InstantiatePrefab(GameObject goPrefab, Transform trParent, int iLineCount, RectTransform rtBenchmark)
    {
        // 복사한다.
        GameObject obj = GameObject.Instantiate(goPrefab) as GameObject;

        // 이름 변경.
        obj.name = "divide";
        // 부모 지정.
        obj.transform.SetParent(trParent);
        // 위치를 잡아준다.
        Vector3 vPosition = rtBenchmark.transform.localPosition;
        // Each line is 60 units: with benchmark y 100, height 40 and iLineCount 2, y = 100 - 180 +
        // 20 = -60.
        vPosition.y = rtBenchmark.transform.localPosition.y - ((60 * (iLineCount + 1))) + (rtBenchmark.sizeDelta.y * 0.5f);
        obj.transform.localPosition = vPosition;
        // 크기.
        AppUI.SetSizeDelta(obj.GetComponent<RectTransform>(), 530f, 2f);

        // Holds only the latest instance, and each call overwrites it.
        _go = obj;

        return obj;
    }
    public static void SetLocalPosition(GameObject go, Vector3 v3Position)
    {
        AppUI.SetLocalPosition(go.transform, v3Position.x, v3Position.y);
    }

}
