// The host's session: the first scene, the frame loop and the typed commands (see Program.cs).
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class HostSession
{
    public readonly string DataPath;
    public readonly string AssetsPath;
    bool m_quit;

    public HostSession(string dataPath, string assetsPath)
    {
        DataPath = Path.GetFullPath(dataPath);
        AssetsPath = Path.GetFullPath(assetsPath);
    }

    /// <summary>The repository's Game/data, found from this assembly's folder upwards.</summary>
    public static string FindAssets()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string path = Path.Combine(dir.FullName, "Game/data");
            if (Directory.Exists(path)) return path;
        }
        return Path.Combine(Directory.GetCurrentDirectory(), "Game/data");
    }

    /// <summary>
    /// The game's own setting for its server (read by GameRoot.PrintConfig): version; update URL;
    /// server domain; server IP, here the server stand-in on 127.0.0.1:port (login port, logic port+1)
    /// and the update server on 127.0.0.1:update (its CDN too); with none, the URL is empty, as in the editor.
    /// </summary>
    public void WritePreConfig(int port, int update = 0)
    {
        string dir = Path.Combine(DataPath, "persistent");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "pre_config.cf"), Constants.APP_VERSION + ";"
            + (update > 0 ? "http://127.0.0.1:" + update + "/" : "") + ";127.0.0.1;127.0.0.1:" + port);
    }

    /// <summary>
    /// Names the data folders and builds the first scene: the resource update (UpdateSys), then,
    /// when it reports its end, the _GameRoot object with GameRoot.
    /// </summary>
    public void Start()
    {
        StandInPlayer.Setup(Path.Combine(DataPath, "persistent"), AssetsPath);
        StandInPlayer.LevelLoaded -= BuildLevel;
        StandInPlayer.LevelLoaded += BuildLevel;
        // The update writes under the same root GameRoot.Start names.
        TortaDorTools.AvailablePath = Application.persistentDataPath + Path.DirectorySeparatorChar;
        new GameObject("UpdateSys").AddComponent<UpdateSys>().Init(restart => new GameObject(GameRoot.cRootName).AddComponent<GameRoot>());
    }

    /// <summary>What a level's scene holds that the code finds by name, from the game's view data (views.txt).</summary>
    static void BuildLevel(string level)
    {
        ViewData.BuildLevel(level);
    }

    /// <summary>Paces frames at the player's 30 per second, so replies and loads arrive as they would.</summary>
    public bool RealTime;

    /// <summary>The frames a tap is held, as a finger's tap lasts about a tenth of a second.</summary>
    public const int TapFrames = 3;

    public void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            DateTime start = DateTime.UtcNow;
            StandInPlayer.RunFrame();
            int left = (int)(StandInPlayer.FrameStep * 1000 - (DateTime.UtcNow - start).TotalMilliseconds);
            if (RealTime && left > 0) System.Threading.Thread.Sleep(left);
        }
    }

    /// <summary>Runs one typed command; false once the session has quit.</summary>
    public bool Run(string line, TextWriter output)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return true;
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "frames":
                Frames(parts.Length > 1 ? int.Parse(parts[1]) : 1);
                break;
            case "click":
            {
                GameObject go = Find(parts.Length > 1 ? parts[1] : "");
                if (go == null) { output.WriteLine("no object " + parts[1]); break; }
                // A window's button carries the game's UIButtonMessage in its prefab; the prefabs are
                // missing, so a button with no click receiver gets that one, as the prefab would give.
                bool listened = false;
                foreach (UIEventListener l in go.GetComponents<UIEventListener>()) listened |= l.onClick != null;
                if (!listened && go.GetComponents<UIButtonMessage>().Length == 0) go.AddComponent<UIButtonMessage>();
                // A tap as a device gives it: press, a few frames held, release and click.
                UICamera.Notify(go, "OnPress", true);
                Frames(TapFrames);
                UICamera.Notify(go, "OnPress", false);
                UICamera.Notify(go, "OnClick", null);
                Frames(1);
                break;
            }
            case "type":
            {
                GameObject go = Find(parts.Length > 1 ? parts[1] : "");
                UIInput input = go != null ? go.GetComponent<UIInput>() : null;
                if (input == null) { output.WriteLine("no input " + (parts.Length > 1 ? parts[1] : "")); break; }
                input.value = parts.Length > 2 ? parts[2] : "";
                Frames(1);
                break;
            }
            case "key":
            {
                KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true);
                StandInPlayer.SetKey(key, true);
                Frames(parts.Length > 2 ? int.Parse(parts[2]) : 1);
                StandInPlayer.SetKey(key, false);
                Frames(1);
                break;
            }
            case "lua":
            {
                // A chunk in the game's own Lua state, as the main menu's missing Lua script calls the wraps.
                string chunk = line.Substring(3).Trim();
                try
                {
                    object[] results = WindowBaseLua.m_luaMgr.DoString(chunk);
                    if (results != null) foreach (object r in results) output.WriteLine(r == null ? "nil" : r.ToString());
                }
                catch (Exception e) { output.WriteLine("lua error: " + e.Message); }
                Frames(1);
                break;
            }
            case "tree":
            {
                if (parts.Length > 1)
                {
                    GameObject go = Find(parts[1]);
                    if (go == null) output.WriteLine("no object " + parts[1]);
                    else Print(go.transform, 0, output);
                }
                else foreach (GameObject root in StandInPlayer.Roots) Print(root.transform, 0, output);
                break;
            }
            case "quit":
                Quit();
                return false;
            default:
                output.WriteLine("unknown command " + parts[0]);
                break;
        }
        output.Flush();
        return true;
    }

    public void Quit()
    {
        if (m_quit) return;
        m_quit = true;
        StandInPlayer.Quit();
    }

    /// <summary>An object by its path from a root object, such as "UIRoot/login_ui_window/loginBtn".</summary>
    public static GameObject Find(string path)
    {
        string[] names = path.Split(new[] { '/' }, 2);
        foreach (GameObject root in StandInPlayer.Roots)
        {
            if (root.name != names[0]) continue;
            if (names.Length == 1) return root;
            Transform t = root.transform.Find(names[1]);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static void Print(Transform t, int depth, TextWriter output)
    {
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(t.name);
        if (!t.gameObject.activeSelf) sb.Append(" (inactive)");
        // GetComponents, unlike GetComponent on a placeholder, adds nothing to the object it reads.
        foreach (UILabel label in t.GetComponents<UILabel>())
            if (!string.IsNullOrEmpty(label.text)) sb.Append(" \"").Append(label.text).Append('"');
        foreach (UIInput input in t.GetComponents<UIInput>()) sb.Append(" [").Append(input.value).Append(']');
        output.WriteLine(sb.ToString());
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, output);
    }
}
