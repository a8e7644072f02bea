using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// IO助手：存档的读写（JSON），以及文本的拆分
/// </summary>
public static class IOHelper
{
    /// <summary>
    /// 创建文件夹
    /// </summary>
    public static void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    /// <summary>
    /// 把对象写成JSON（公开字段）
    /// </summary>
    public static void SetData(string path, object obj)
    {
        File.WriteAllText(path, JsonConvert.SerializeObject(obj, Formatting.Indented));
    }

    /// <summary>
    /// 读取JSON，转换为对应的类型
    /// </summary>
    public static object GetData(string path, Type type)
    {
        return JsonConvert.DeserializeObject(File.ReadAllText(path), type);
    }

    /// <summary>
    /// 按分隔符拆分文本，换行和空条目不算
    /// </summary>
    public static string[] SplitString(string text, char separator)
    {
        text = text.Replace("\r", string.Empty).Replace("\n", string.Empty);
        return text.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// 每个条目在第一个分隔符处拆成键和值
    /// </summary>
    public static Dictionary<string, string> GetDictionary(string[] entries, char separator)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        foreach (string entry in entries)
        {
            int i = entry.IndexOf(separator);
            if (i < 0)
            {
                continue;
            }
            dic[entry.Substring(0, i)] = entry.Substring(i + 1);
        }
        return dic;
    }
}
