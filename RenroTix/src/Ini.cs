/*
 * Keeps an INI-style file in memory as a map of sections to key/value maps and writes it back. A
 * nameless section holds the lines that come before any header. Load sorts each line into its
 * section, and the getters and writers work on these maps. Save rebuilds the text from the maps
 * and overwrites the file. Comment and blank lines are kept as entries whose keys start with ';',
 * so they are written back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

/// <summary>
/// Ini文件操作类
/// </summary>
public class Ini
{
    private string file = null;
    /// <summary>
    /// Maps each section name to its entries; section names compare case-insensitively, and the
    /// empty name holds the entries found before the first header.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// 构造
    /// </summary>
    /// <param name="file"></param>
    public Ini(string file)
    {
        this.file = file;
        // A missing file leaves the map empty, and a later Save creates the file.
        if (!File.Exists(file)) return;
        Load();
    }
    /// <summary>
    /// 加载
    /// </summary>
    public void Load()
    {
        var lines = File.ReadAllText(file);

        var o = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        ini[""] = o;

        // Lines are split on '\n' and trimmed, which also strips a trailing '\r'; idx counts only
        // the non-empty pieces, so it is unique within one load.
        foreach (var x in lines.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Select((t, i) => new { idx = i, text = t.Trim() }))
        {
            var l = x.text;
            if (l.StartsWith(";") || string.IsNullOrWhiteSpace(l))
            {
                // Blank and comment lines are stored as-is under ';' plus their index, e.g. the
                // fourth piece gets key ';3', so Save can write them out again.
                o.Add(";" + x.idx, l);
                continue;
            }
            if (l.StartsWith("[") && l.EndsWith("]"))
            {
                o = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                // Later lines go into this new section; a repeated header replaces the earlier
                // section's map.
                ini[l.Substring(1, l.Length - 2)] = o;
                continue;
            }
            var p = l.IndexOf("=");
            if (p == -1)
            {
                o[l] = "";
                continue;
            }
            // The line is split at the first '=' without trimming, so 'a = 1' gives key 'a ' and
            // value ' 1'; a later duplicate key overwrites the earlier one.
            o[l.Substring(0, p)] = l.Substring(p + 1);
        }
    }

    /// <summary>
    /// 读取值
    /// </summary>
    /// <param name="key">键</param>
    /// <returns></returns>
    public string GetValue(string key)
    {
        return GetValue(key, "", "");
    }

    /// <summary>
    /// 读取值
    /// </summary>
    /// <param name="key">键</param>
    /// <param name="section">块</param>
    /// <returns></returns>
    public string GetValue(string key, string section)
    {
        return GetValue(key, section, "");
    }

    /// <summary>
    /// 读取一个值
    /// </summary>
    /// <param name="key">键</param>
    /// <param name="section">块</param>
    /// <param name="default">默认值</param>
    /// <returns></returns>
    public string GetValue(string key, string section, string @default)
    {
        // Returns the default when the section or the key is absent; a key read from a line
        // without '=' yields an empty string, not the default.
        if (!ini.ContainsKey(section))
            return @default;
        if (!ini[section].ContainsKey(key))
            return @default;
        return ini[section][key];
    }

    /// <summary>
    /// 保存
    /// </summary>
    public void Save()
    {
        var outLines = new StringBuilder();
        foreach (var s in ini)
        {
            // The nameless section is written without a header and is skipped when it has no
            // entries.
            if (s.Key == string.Empty && s.Value.Count == 0)
                continue;
            if (s.Key != "")
            {
                outLines.AppendFormat("[{0}]", s.Key);
                outLines.AppendLine();
            }
            foreach (var l in s.Value)
            {
                if (l.Key.StartsWith(";"))
                {
                    outLines.Append(l.Value);
                    outLines.AppendLine();
                    continue;
                }
                outLines.AppendFormat("{0}={1}", l.Key, l.Value);
                outLines.AppendLine();
            }
            // Adds a blank line after each section unless the text already ends in two CRLFs, e.g.
            // when the section's last entry was a kept blank line, so separators don't pile up
            // over repeated load/save cycles.
            if(!endWithCRLF(outLines))
                outLines.AppendLine();
        }
        var fi = new FileInfo(file);
        if (!fi.Directory.Exists)
            fi.Directory.Create();
        File.WriteAllText(file, outLines.ToString());
    }

    private bool endWithCRLF(StringBuilder sb)
    {
        if (sb.Length < 4)
            return sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
        return sb[sb.Length - 4] == '\r' && sb[sb.Length - 3] == '\n' && sb[sb.Length - 2] == '\r' && sb[sb.Length - 1] == '\n';
    }

    /// <summary>
    /// 写入一个值
    /// </summary>
    /// <param name="key">键</param>
    /// <param name="value">值</param>
    public void WriteValue(string key, string value)
    {
        WriteValue(key, "", value);
    }

    /// <summary>
    /// 写入一个值
    /// </summary>
    /// <param name="key">键</param>
    /// <param name="section">块</param>
    /// <param name="value">值</param>
    public void WriteValue(string key, string section, string value)
    {
        Dictionary<string, string> keyValues;
        if (!ini.ContainsKey(section))
        {
            keyValues = new Dictionary<string, string>();
            ini.Add(section, keyValues);
        }
        else
            keyValues = ini[section];

        keyValues[key] = value;
    }

    /// <summary>
    /// 获取所有的key
    /// </summary>
    /// <param name="section"></param>
    /// <returns></returns>
    public string[] GetKeys(string section)
    {
        if (!ini.ContainsKey(section))
            return new string[0];
        return ini[section].Keys.ToArray();
    }

    /// <summary>
    /// 获取所有的section
    /// </summary>
    /// <returns></returns>
    public string[] GetSections()
    {
        return ini.Keys.Where(t => t != "").ToArray();
    }
}
