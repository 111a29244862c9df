/*
 * Keeps each value both in a list, for ordered iteration, and in a dictionary keyed by T1, for
 * lookup without scanning. Add, both Remove overloads and Clear change both collections together.
 */
using System.Collections.Generic;

/// <summary> 多关键字的索引：做缓存表，防止运行时用到因为查找某关键字而在表中进行遍历操作。 </summary>
public class Table<T1, T2>
{
    private List<T2> _list = new List<T2>();
    private Dictionary<T1, T2> _dic = new Dictionary<T1, T2>();

    /// <summary>
    /// 清除所有数据；
    /// </summary>
    public void Clear()
    {
        _list.Clear();
        _dic.Clear();
    }

    /// <summary>
    /// 添加一个内容；
    /// </summary>
    public bool Add(T1 key, T2 t)
    {
        _list.Add(t);
        _dic.Add(key, t);
        return true;
    }

    /// <summary>
    /// 删除一个内容；
    /// </summary>
    public void Remove(T1 key, T2 t)
    {
        _list.Remove(t);
        _dic.Remove(key);
    }

    public void Remove(T1 key)
    {
        if (_dic.ContainsKey(key))
        {
            T2 value = _dic[key];
            // List.Remove drops only the first element equal to the value, so a value stored under
            // two keys keeps one list copy.
            _list.Remove(value);
            _dic.Remove(key);
        }
    }

    /// <summary>
    /// 找出指定关键字的内容；
    /// </summary>
    public T2 Find(T1 key)
    {
        if (_dic.ContainsKey(key))
        {
            return _dic[key];
        }
        // A missing key yields null for reference types or zero for numbers.
        return default(T2);
    }

    /// <summary>
    /// 返回列表
    /// </summary>
    public List<T2> GetList()
    {
        // Returns the live list, so edits made through it skip the dictionary.
        return _list;
    }

    /// <summary>
    /// 返回字典
    /// </summary>
    public Dictionary<T1, T2> GetDictionary()
    {
        return _dic;
    }

    /// <summary>
    /// 返回表中数据的数量
    /// </summary>
    public int GetCount()
    {
        return _list.Count;
    }
}
